/*
 * Encode walks the public instance properties that are readable, have a public setter and take no
 * index, and writes each non-null value through EncodeValue. Decode builds a fresh instance and
 * sets each property whose key TryGetValue finds, using DecodeValue, so the two value methods must
 * stay symmetric for a round trip to work. A dictionary passed to Encode is copied as it is
 * instead of being reflected over. A value that cannot be parsed surfaces as a FormatException
 * naming the property and the text, and a property with no key keeps its constructor value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace Bellalin.Mobile.ViewModels.Navigation
{
    /// <summary>
    /// Turns a navigation data object into the string dictionary that travels with a navigation
    /// (and in MvvmCross bundles), and back. One entry per public readable and writable property,
    /// keyed by the property name: strings as they are, numbers, booleans, enums, dates, time spans
    /// and GUIDs in invariant text, anything else (lists, nested objects) as JSON. Null values are
    /// left out. Reading matches keys case-insensitively and ignores keys that no property has.
    /// </summary>
    public static class NavigationDataEncoder
    {
        /// <summary>
        /// The round-trip format keeps full precision plus the Kind or offset, and DecodeValue's
        /// RoundtripKind parse restores the same value from it.
        /// </summary>
        private const string RoundTripDateFormat = "o";

        /// <summary>
        /// Null members inside JSON values are omitted, and no type names are written or read, so
        /// JSON always decodes into the declared property type.
        /// </summary>
        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            TypeNameHandling = TypeNameHandling.None
        };

        public static IDictionary<string, string> Encode(object navigationData)
        {
            var encoded = new Dictionary<string, string>();

            // Null data gives an empty dictionary, which Decode turns back into a default
            // instance.
            if (navigationData == null)
            {
                return encoded;
            }

            // An already encoded dictionary is copied entry by entry, so the result does not share
            // the caller's dictionary.
            if (navigationData is IDictionary<string, string> dictionary)
            {
                foreach (var pair in dictionary)
                {
                    encoded[pair.Key] = pair.Value;
                }

                return encoded;
            }

            foreach (var property in GetProperties(navigationData.GetType()))
            {
                var value = property.GetValue(navigationData);

                // Null properties are left out entirely, so after decoding they keep their
                // constructor defaults.
                if (value != null)
                {
                    encoded[property.Name] = EncodeValue(value, property.PropertyType);
                }
            }

            return encoded;
        }

        public static T Decode<T>(IDictionary<string, string> navigationData)
        {
            return (T)Decode(typeof(T), navigationData);
        }

        /// <summary>
        /// Always returns a new instance (built through its parameterless constructor), empty when
        /// there is no data.
        /// </summary>
        public static object Decode(Type type, IDictionary<string, string> navigationData)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            // Passing true lets a type whose parameterless constructor is not public still be
            // built.
            var instance = Activator.CreateInstance(type, true);

            if (navigationData == null || navigationData.Count == 0)
            {
                return instance;
            }

            foreach (var property in GetProperties(type))
            {
                // A key whose value is null is treated like a missing key, so the property keeps
                // its default.
                if (TryGetValue(navigationData, property.Name, out var text) && text != null)
                {
                    property.SetValue(instance, DecodeValue(text, property.PropertyType, property.Name));
                }
            }

            return instance;
        }

        /// <summary>
        /// An exact key wins; otherwise the first key that differs only in case.
        /// </summary>
        private static bool TryGetValue(IDictionary<string, string> navigationData, string key, out string value)
        {
            // The exact match uses the dictionary's own comparer. The fallback scan follows
            // enumeration order, so if 'phoneNumber' and 'PHONENUMBER' are both present without
            // 'PhoneNumber', whichever enumerates first is used.
            if (navigationData.TryGetValue(key, out value))
            {
                return true;
            }

            foreach (var pair in navigationData)
            {
                if (string.Equals(pair.Key, key, StringComparison.OrdinalIgnoreCase))
                {
                    value = pair.Value;
                    return true;
                }
            }

            value = null;
            return false;
        }

        private static IEnumerable<PropertyInfo> GetProperties(Type type)
        {
            // GetSetMethod() with no argument returns only a public setter, so a property with a
            // private setter is skipped even though CanWrite is true.
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(property => property.CanRead
                                   && property.CanWrite
                                   && property.GetIndexParameters().Length == 0
                                   && property.GetSetMethod() != null);
        }

        private static string EncodeValue(object value, Type declaredType)
        {
            // For an int? property the checks below use int. A boxed non-null nullable is already
            // the underlying type.
            var type = Nullable.GetUnderlyingType(declaredType) ?? declaredType;

            // Strings, dates, time spans and enums are matched by their runtime type. For example,
            // MfaJourneyType.Settings encodes as a name; because several names share its value,
            // ToString may return any of them, and Enum.Parse gives back the same value.
            switch (value)
            {
                case string text:
                    return text;
                case DateTime dateTime:
                    return dateTime.ToString(RoundTripDateFormat, CultureInfo.InvariantCulture);
                case DateTimeOffset dateTimeOffset:
                    return dateTimeOffset.ToString(RoundTripDateFormat, CultureInfo.InvariantCulture);
                case TimeSpan timeSpan:
                    return timeSpan.ToString("c", CultureInfo.InvariantCulture);
                case Enum enumValue:
                    return enumValue.ToString();
            }

            // The remaining simple types use invariant text, so 1.5m encodes as "1.5" whatever the
            // device culture.
            if (IsSimple(type))
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }

            // Serializing against the declared type matches the way DecodeValue deserializes it.
            return JsonConvert.SerializeObject(value, declaredType, JsonSettings);
        }

        private static object DecodeValue(string text, Type declaredType, string propertyName)
        {
            var type = Nullable.GetUnderlyingType(declaredType) ?? declaredType;

            try
            {
                // Strings are returned before the nullable check, so they are never turned into
                // null here.
                if (type == typeof(string))
                {
                    return text;
                }

                // For a nullable target, zero-length text decodes to null. For a non-nullable
                // target it reaches the parser below and fails with a FormatException.
                if (Nullable.GetUnderlyingType(declaredType) != null && text.Length == 0)
                {
                    return null;
                }

                if (type.IsEnum)
                {
                    // The parse ignores case, so "settings" reads back as Settings.
                    return Enum.Parse(type, text, true);
                }

                if (type == typeof(DateTime))
                {
                    // RoundtripKind keeps the Kind recorded in the text instead of converting the
                    // value to local time.
                    return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                }

                if (type == typeof(DateTimeOffset))
                {
                    return DateTimeOffset.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                }

                if (type == typeof(TimeSpan))
                {
                    return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
                }

                if (type == typeof(Guid))
                {
                    return Guid.Parse(text);
                }

                if (IsSimple(type))
                {
                    // The type's converter reads invariant text for primitives and decimal,
                    // matching the Convert.ToString call in EncodeValue.
                    return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
                }

                // Anything that is not simple, such as a list of heading and body pairs, is read
                // as JSON into the declared type.
                return JsonConvert.DeserializeObject(text, declaredType, JsonSettings);
            }
            catch (Exception exception) when (exception is FormatException
                                              || exception is ArgumentException
                                              || exception is OverflowException
                                              || exception is NotSupportedException
                                              || exception is JsonException)
            {
                // Only parse-type failures are wrapped, with the original exception kept as
                // InnerException. Any other exception passes through unchanged.
                throw new FormatException(
                    $"Navigation data value for '{propertyName}' cannot be read as {declaredType.Name}: \"{text}\"", exception);
            }
        }

        private static bool IsSimple(Type type)
        {
            // Callers pass the unwrapped type, so int? counts as simple here. Types not listed are
            // written as JSON.
            return type.IsPrimitive
                   || type.IsEnum
                   || type == typeof(decimal)
                   || type == typeof(string)
                   || type == typeof(DateTime)
                   || type == typeof(DateTimeOffset)
                   || type == typeof(TimeSpan)
                   || type == typeof(Guid);
        }
    }
}
