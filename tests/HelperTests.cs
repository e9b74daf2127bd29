using System;
using System.IO;
using System.Linq;
using caltevia.Common.Utility.Dev.Helper;
using caltevia.Common.Utility.Dev.Stubs;
using Xunit;

namespace caltevia.Common.Utility.Dev.Tests
{
    public class HelperTests
    {
        private static readonly string[] Names = { "file10", "File2", "file1", "a" };
        /// <summary>
        /// Digit runs compare by value, so file2 precedes file10, and case is ignored, so File2
        /// sits between file1 and file10.
        /// </summary>
        private static readonly string[] Sorted = { "a", "file1", "File2", "file10" };

        [Fact]
        public void NaturalStringComparer_SortsDigitRunsByValueIgnoringCase()
        {
            Assert.Equal(Sorted, Names.OrderBy(n => n, new NaturalStringComparer()));
        }

        [Fact]
        public void NaturalFileInfoNameComparer_SortsFilesByName()
        {
            var files = Names.Select(n => new FileInfo(n)).OrderBy(f => f, new NaturalFileInfoNameComparer());

            Assert.Equal(Sorted, files.Select(f => f.Name));
        }

        [Fact]
        public void GetRelativePath_GoesDownUpAndPastSiblingPrefix()
        {
            char s = Path.DirectorySeparatorChar;
            Func<string, string> p = path => path.Replace('/', s);

            // The first argument is a file, so its folder /a/b is the base.
            Assert.Equal(p("c/d.txt"), RelativePathHelper.GetRelativePath(p("/a/b/f.txt"), p("/a/b/c/d.txt")));
            Assert.Equal(p("../c/d.txt"), RelativePathHelper.GetRelativePath(p("/a/b/f.txt"), p("/a/c/d.txt")));
            // /r/a is a string prefix of /r/ab but not its ancestor, so the result must climb out
            // of a instead of treating ab as inside it.
            Assert.Equal(p("../ab/g.txt"), RelativePathHelper.GetRelativePath(p("/r/a/f.txt"), p("/r/ab/g.txt")));
            // No base in common: a bare file name, or a target that no ancestor of the base holds.
            Assert.Equal(p("c/d.txt"), RelativePathHelper.GetRelativePath("f.txt", p("c/d.txt")));
            Assert.Equal(p("c/d.txt"), RelativePathHelper.GetRelativePath(p("/a/f.txt"), p("c/d.txt")));
        }

        [Fact]
        public void IsRelativePath_RejectsRootedAndEmptyPaths()
        {
            Assert.True(RelativePathHelper.IsRelativePath(@"docs\a.txt"));
            Assert.False(RelativePathHelper.IsRelativePath(@"\share\a.txt"));
            // The drive form uses the platform's volume separator instead of a literal colon.
            Assert.False(RelativePathHelper.IsRelativePath("C" + Path.VolumeSeparatorChar + @"\a.txt"));
            Assert.False(RelativePathHelper.IsRelativePath(""));
        }

        [Fact]
        public void OfficeAppInstanceWrapper_ReleasesInstanceOnDispose()
        {
            object application = OfficeApplication.Create();
            var wrapper = new OfficeAppInstanceWrapper<object>(application) { TryQuitOnDispose = true };

            Assert.Same(application, wrapper.Instance);
            wrapper.Dispose();
            // After disposal Instance throws instead of handing out the released object, and a
            // second Dispose must not throw.
            Assert.Throws<ObjectDisposedException>(() => wrapper.Instance);
            wrapper.Dispose();

            // A plain managed object is not a COM object, and disposing a wrapper over it must
            // still succeed.
            new OfficeAppInstanceWrapper<object>(new object()).Dispose();
        }
    }
}
