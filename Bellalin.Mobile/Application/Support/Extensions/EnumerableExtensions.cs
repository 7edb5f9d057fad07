using System.Collections.Generic;
using System.Linq;

namespace Bellalin.Mobile.Application.Support.Extensions
{
    public static class EnumerableExtensions
    {
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source) => source == null || !source.Any();

        public static bool IsNotNullOrEmpty<T>(this IEnumerable<T> source) => source != null && source.Any();

        /// <summary>
        /// Any() that tolerates a null sequence (false).
        /// </summary>
        public static bool TryAny<T>(this IEnumerable<T> source) => source.IsNotNullOrEmpty();

        /// <summary>
        /// The items' texts joined with the separator between them, e.g. one item per line with
        /// "\n". A null sequence gives an empty string; null items give empty texts.
        /// </summary>
        public static string JoinItemsWithSeparator<T>(this IEnumerable<T> items, string separator)
            => items == null ? string.Empty : string.Join(separator, items);
    }
}
