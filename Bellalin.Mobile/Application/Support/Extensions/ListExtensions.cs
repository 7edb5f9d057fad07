using System;
using System.Collections.Generic;

namespace Bellalin.Mobile.Application.Support.Extensions
{
    public static class ListExtensions
    {
        /// <summary>
        /// True when exactly one item matches; that item is given back. With no match or several,
        /// false and the default value.
        /// </summary>
        public static bool TrySingle<T>(this IEnumerable<T> source, out T item, Func<T, bool> predicate)
        {
            if (predicate == null) throw new ArgumentNullException(nameof(predicate));
            item = default;
            if (source == null)
                return false;
            var found = false;
            foreach (var candidate in source)
            {
                if (!predicate(candidate))
                    continue;
                if (found)
                {
                    item = default;
                    return false;
                }
                item = candidate;
                found = true;
            }
            return found;
        }

        /// <summary>
        /// True when the sequence holds exactly one item, which is given back; otherwise false and
        /// the default value.
        /// </summary>
        public static bool TrySingle<T>(this IEnumerable<T> source, out T item)
            => source.TrySingle(out item, _ => true);

        /// <summary>
        /// AddRange that tolerates a missing range (or list): nothing is added then.
        /// </summary>
        public static void TryAddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            if (collection == null || items == null)
            {
                return;
            }

            if (collection is List<T> list)
            {
                list.AddRange(items);
                return;
            }

            foreach (var item in items)
            {
                collection.Add(item);
            }
        }
    }
}
