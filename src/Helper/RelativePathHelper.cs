using System;
using System.IO;
using System.Linq;
using System.Text;

namespace caltevia.Common.Utility.Dev.Helper
{
    public static class RelativePathHelper
    {
        /// <summary>
        /// fromPath is treated as a file: its directory is the base. The base counts only where the
        /// target goes on with a separator after it, so "C:\ab" is not inside "C:\a".
        /// </summary>
        public static string GetRelativePath(string fromPath, string toPath)
        {
            StringBuilder relativePath = new StringBuilder();
            string basePath = Path.GetDirectoryName(fromPath);

            while (!string.IsNullOrWhiteSpace(basePath) && !toPath.StartsWith(basePath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar))
            {
                // go up one directory; above the root there is none
                basePath = Directory.GetParent(basePath)?.FullName;
                // Each step up appends ".." plus the platform separator.
                relativePath.Append(".." + Path.DirectorySeparatorChar);
            }
            // No base in common (fromPath is a bare file name, or no ancestor holds the target).
            if (string.IsNullOrWhiteSpace(basePath))
                return toPath;
            // Skips the base plus one separator unless the base already ends in one: base "C:\a",
            // target "C:\a\b.txt" gives startPos 5 and "b.txt".
            int startPos = (basePath.Length + ((basePath[basePath.Length - 1] != Path.DirectorySeparatorChar && basePath[basePath.Length - 1] != Path.AltDirectorySeparatorChar) ? 1 : 0));
            relativePath.Append(toPath.Substring(startPos));
            return relativePath.ToString();
        }

        public static bool IsRelativePath(string path)
        {
            // Paths starting with a backslash, or with a drive letter such as "C:", count as
            // rooted; empty or whitespace counts as not relative.
            return !string.IsNullOrWhiteSpace(path) && (!path.StartsWith(@"\")
                    && (path.Length <= 1 || path[1] != System.IO.Path.VolumeSeparatorChar));

        }
    }
}
