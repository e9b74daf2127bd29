/*
 * Adds a Replace overload that finds oldValue under a chosen StringComparison and copies the text
 * between matches, plus newValue, into a builder.
 */
using System;
using System.Linq;
using System.Text;

namespace caltevia.Common.Utility.Dev.Extensions
{
    public static class StringExtensions
    {
        public static string Replace(this string source, string oldValue, string newValue, StringComparison comparison)
        {
            // An empty oldValue would match at the same index forever, because the position would
            // never advance.
            if (string.IsNullOrEmpty(oldValue))
                return source;

            StringBuilder toReturn = new StringBuilder();

            int prevIndex = 0;
            int pos = source.IndexOf(oldValue, comparison);
            for (; pos != -1; pos = source.IndexOf(oldValue, pos, comparison))
            {
                toReturn.Append(source.Substring(prevIndex, pos - prevIndex));
                toReturn.Append(newValue);
                // Searching resumes after the match: source "aaa", old "aa", new "b" gives "ba".
                pos = pos + oldValue.Length;
                prevIndex = pos;
            }
            toReturn.Append(source.Substring(prevIndex));

            return toReturn.ToString();
        }
    }
}
