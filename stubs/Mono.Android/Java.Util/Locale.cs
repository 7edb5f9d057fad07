// Stand-in of java.util.Locale's binding (host stand-in, plain): the host's culture.
using System.Globalization;
using Android.Runtime;

namespace Java.Util
{
    [Register("java/util/Locale", DoNotGenerateAcw = true)]
    public sealed class Locale : Java.Lang.Object
    {
        readonly CultureInfo culture;

        public Locale(string language) : this(language, string.Empty)
        {
        }

        public Locale(string language, string country)
        {
            Language = language ?? string.Empty;
            Country = country ?? string.Empty;
            culture = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Fixed to en-GB here; the binding gives the device's default locale.
        /// </summary>
        public static Locale Default => new Locale("en", "GB");

        public static Locale Uk => new Locale("en", "GB");

        public static Locale Us => new Locale("en", "US");

        public string Language { get; }

        public string Country { get; }

        /// <summary>
        /// Codes, unlike Java's localized names.
        /// </summary>
        public string DisplayName => Language + (Country.Length > 0 ? " (" + Country + ")" : string.Empty);

        public string ToLanguageTag() => Country.Length > 0 ? Language + "-" + Country : Language;

        public override string ToString() => Country.Length > 0 ? Language + "_" + Country : Language;
    }
}
