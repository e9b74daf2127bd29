/*
 * Splits a sequence lazily into consecutive lists of at most max items, keeping source order.
 */
using System.Collections.Generic;
using System.Linq;

namespace caltevia.Common.Utility.Dev.Extensions
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<List<T>> InSetsOf<T>(this IEnumerable<T> source, int max)
        {
            List<T> toReturn = new List<T>(max);
            foreach (var item in source)
            {
                toReturn.Add(item);
                if (toReturn.Count == max)
                {
                    yield return toReturn;
                    // A new list is made after each yield, so a list already handed out is never
                    // changed by later items.
                    toReturn = new List<T>(max);
                }
            }
            if (toReturn.Any())
            {
                yield return toReturn;
            }
        }
    }
}
