/*
 * Orders strings and file names with shlwapi's StrCmpLogicalW, the Windows logical order in which
 * digit runs compare by value, so "file2" sorts before "file10".
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace caltevia.Common.Utility.Dev.Helper
{
    public sealed class NaturalStringComparer : IComparer<string>
    {
        public int Compare(string a, string b)
        {
            return SafeNativeMethods.StrCmpLogicalW(a, b);
        }
    }

    public sealed class NaturalFileInfoNameComparer : IComparer<FileInfo>
    {
        public int Compare(FileInfo a, FileInfo b)
        {
            // Only names are compared, so the same name in different folders compares equal.
            return SafeNativeMethods.StrCmpLogicalW(a.Name, b.Name);
        }
    }

    internal static class SafeNativeMethods
    {
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        internal static extern int StrCmpLogicalW(string psz1, string psz2);
    }
}
