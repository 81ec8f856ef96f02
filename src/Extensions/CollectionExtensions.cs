/*
 * Appends a sequence to any ICollection<T>, using List<T>.AddRange when the target is a List<T>
 * and otherwise adding the items one at a time.
 */
using System.Collections.Generic;

namespace Jalbeno.Framework.Extensions
{
    public static class CollectionExtensions
    {
        public static void AddRange<T>(this ICollection<T> source, IEnumerable<T> collection)
        {
            // Both arguments go through Requires.NotNull before any item is added.
            Requires.NotNull(collection, "collection");
            Requires.NotNull(source, "source");
            var list = source as List<T>;
            if (list != null)
            {
                list.AddRange(collection);
                return;
            }
            foreach (var element in collection)
            {
                source.Add(element);
            }
        }
    }
}
