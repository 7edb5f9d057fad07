// Stand-in of Acr.Collections (small working replacement): only the members the app calls.
using System.Collections.Generic;
using System.Linq;

namespace Acr.Collections
{
    public static class EnumerableExtensions
    {
        /// <summary>True when the sequence has no element.</summary>
        public static bool IsEmpty<T>(this IEnumerable<T> source) => !source.Any();
    }
}
