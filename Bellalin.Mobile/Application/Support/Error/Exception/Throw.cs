using System;
using System.Collections;

namespace Bellalin.Mobile.Application.Support.Error.Exception
{
    /// <summary>
    /// Argument guards.
    /// </summary>
    public static class Throw
    {
        public static void IfNull(object value, string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }

        public static void IfNullOrEmpty(string value, string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
            if (value.Length == 0)
                throw new ArgumentException("Must not be empty", name);
        }

        /// <summary>
        /// Throws when the collection is null or holds fewer than minimumCount items.
        /// </summary>
        public static void IfNullOrSmall(IEnumerable collection, int minimumCount, string name)
        {
            if (collection == null)
                throw new ArgumentNullException(name);
            var count = 0;
            var enumerator = collection.GetEnumerator();
            while (count < minimumCount && enumerator.MoveNext())
                count++;
            if (count < minimumCount)
                throw new ArgumentException($"Must hold at least {minimumCount} item(s)", name);
        }

        /// <summary>
        /// Throws unless value is of the expected type (and a T); gives it back cast.
        /// </summary>
        public static void IfNotExpectedClassType<T>(object value, string name, Type expectedType, out T cast)
        {
            if (value == null)
                throw new ArgumentNullException(name);
            if (expectedType != null && !expectedType.IsInstanceOfType(value) || !(value is T typed))
                throw new ArgumentException($"Expected a {expectedType?.Name ?? typeof(T).Name}, not a {value.GetType().Name}", name);
            cast = typed;
        }
    }
}
