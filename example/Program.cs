using System;
using System.IO;
using System.Linq;
using caltevia.Common.Utility.Dev.Extensions;
using caltevia.Common.Utility.Dev.Helper;

namespace caltevia.Common.Utility.Dev.Example
{
    internal static class Program
    {
        /// <summary>
        /// Prints the files under a folder in natural order, a few a line, as paths relative to it.
        /// </summary>
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- <folder>");
                return 1;
            }
            var folder = new DirectoryInfo(args[0]);
            // GetRelativePath takes a file: its directory, the folder, is the base.
            string fromPath = Path.Combine(folder.FullName, "_");
            var files = folder.EnumerateFilesRecursiveSafe("*").OrderBy(f => f, new NaturalFileInfoNameComparer());
            foreach (var set in files.InSetsOf(3))
                Console.WriteLine(string.Join("  ", set.Select(f => RelativePathHelper.GetRelativePath(fromPath, f.FullName))));
            return 0;
        }
    }
}
