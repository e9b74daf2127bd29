using System;
using System.Collections.Generic;
using System.IO;

namespace caltevia.Common.Utility.Dev.Extensions
{
    public static class DirectoryInfoExtensions
    {
        /// <summary>
        /// Enumerates all files and recurses all folders, skipping folders and files that are not able to be accessed due to permissions etc
        /// </summary>
        public static IEnumerable<FileInfo> EnumerateFilesRecursiveSafe(this DirectoryInfo directory, string searchPattern)
        {
            DirectoryInfo[] directories = new DirectoryInfo[0];
            // An unreadable or overlong folder yields no subfolders instead of ending the whole
            // enumeration.
            try { directories = directory.GetDirectories(searchPattern: "*", searchOption: SearchOption.TopDirectoryOnly); } catch (UnauthorizedAccessException) { } catch (PathTooLongException) { }
            foreach (var childDirectory in directories)
            {
                // Subfolder files come out before this folder's own files, depth first.
                // Enumeration is lazy, so folders are read only as the caller iterates.
                foreach (var file in EnumerateFilesRecursiveSafe(childDirectory, searchPattern))
                    yield return file;
            }
            FileInfo[] files = new FileInfo[0];
            // The search pattern filters files only; folders are always recursed with "*".
            try { files = directory.GetFiles(searchPattern, SearchOption.TopDirectoryOnly); } catch (UnauthorizedAccessException) { } catch (PathTooLongException) { }
            foreach (var file in files)
                yield return file;
        }
    }
}
