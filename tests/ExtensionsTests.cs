/*
 * Checks three extension methods with xUnit facts: recursive file search by pattern, cutting a
 * sequence into size-capped lists, and string replacement under a chosen comparison. The file test
 * builds a temporary tree on disk and deletes it in a finally block, so a failed assertion still
 * leaves no folder behind.
 */
using System;
using System.IO;
using System.Linq;
using caltevia.Common.Utility.Dev.Extensions;
using Xunit;

namespace caltevia.Common.Utility.Dev.Tests
{
    public class ExtensionsTests
    {
        [Fact]
        public void EnumerateFilesRecursiveSafe_FiltersFilesBySubfoldersFirst()
        {
            var root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            try
            {
                // The folder name matches *.log but holds a .txt file, so the pattern must filter
                // file names only and still descend into that folder.
                Directory.CreateDirectory(Path.Combine(root.FullName, "sub.log", "deep"));
                File.WriteAllText(Path.Combine(root.FullName, "top.txt"), "");
                File.WriteAllText(Path.Combine(root.FullName, "top.log"), "");
                File.WriteAllText(Path.Combine(root.FullName, "sub.log", "deep", "inner.txt"), "");

                var names = root.EnumerateFilesRecursiveSafe("*.txt").Select(f => f.Name).ToList();

                // The deep file comes before the root's own file, which pins subfolder contents as
                // listed first.
                Assert.Equal(new[] { "inner.txt", "top.txt" }, names);
            }
            finally
            {
                root.Delete(true);
            }
        }

        [Fact]
        public void InSetsOf_CutsIntoListsOfAtMostMax()
        {
            var sets = Enumerable.Range(1, 5).InSetsOf(2).ToList();

            // Five items in sets of two give 2, 2, then the leftover 1.
            Assert.Equal(new[] { 2, 2, 1 }, sets.Select(s => s.Count));
            Assert.Equal(new[] { 5 }, sets[2]);
            Assert.Empty(new int[0].InSetsOf(2));
        }

        [Fact]
        public void Replace_UsesComparisonAndIgnoresEmptySearch()
        {
            Assert.Equal("a-b-c", "aXbxc".Replace("x", "-", StringComparison.OrdinalIgnoreCase));
            // An empty search string returns the input unchanged instead of matching between every
            // character.
            Assert.Equal("aXbxc", "aXbxc".Replace("", "-", StringComparison.OrdinalIgnoreCase));
        }
    }
}
