using System.Globalization;

namespace Bellalin.Mobile.Application.Support.Extensions
{
    /// <summary>
    /// Amounts as the app shows them: pounds sterling, British digit grouping, e.g. "£1,234.56"
    /// and "-£12.50". The format is fixed here rather than taken from the device's culture.
    /// </summary>
    public static class DecimalExtensions
    {
        private const int DefaultDecimalPlaces = 2;

        private static readonly NumberFormatInfo BritishNumberFormat = new NumberFormatInfo
        {
            CurrencySymbol = "£",
            CurrencyDecimalSeparator = ".",
            CurrencyGroupSeparator = ",",
            CurrencyGroupSizes = new[] { 3 },
            CurrencyPositivePattern = 0,
            CurrencyNegativePattern = 1,
            NumberDecimalSeparator = ".",
            NumberGroupSeparator = ",",
            NumberGroupSizes = new[] { 3 },
            NegativeSign = "-"
        };

        public static string ToCurrencyString(this decimal value)
            => value.ToCurrencyString(DefaultDecimalPlaces);

        /// <summary>
        /// With the given number of decimal places, e.g. 4 for a fund's unit price: "£1.2345".
        /// </summary>
        public static string ToCurrencyString(this decimal value, int decimalPlaces)
            => value.ToString("C" + decimalPlaces.ToString(CultureInfo.InvariantCulture), BritishNumberFormat);

        /// <summary>
        /// A plain grouped number with the given decimal places, e.g. 12345.6789 with 4 gives
        /// "12,345.6789".
        /// </summary>
        public static string ToNumberString(this decimal value, int decimalPlaces)
            => value.ToString("N" + decimalPlaces.ToString(CultureInfo.InvariantCulture), BritishNumberFormat);
    }
}
