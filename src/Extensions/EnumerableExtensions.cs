using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Framework.Extensions
{
    public enum JoinToStringOptions
    {
        /// <summary>
        /// All items
        /// </summary>
        All
    }

    public static class EnumerableExtensions
    {
        /// <summary>
        /// Joins the items, each through the selector, with the separator.
        /// </summary>
        public static string JoinToString<T>(this IEnumerable<T> items, string separator, Func<T, string> selector, JoinToStringOptions options)
        {
            return string.Join(separator, items.Select(selector));
        }
    }
}
