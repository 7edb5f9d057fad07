using System;
using System.Globalization;

namespace Bellalin.Mobile.Application.Support.Date
{
    /// <summary>
    /// Dates as the app shows them on products (ShortDateFormatString, British culture).
    /// </summary>
    public static class DateTimeValueConverter
    {
        private static readonly CultureInfo DisplayCulture = CultureInfo.GetCultureInfo("en-GB");

        public static string GetProductFormattedDate(this DateTime date)
            => date.ToString(DateTimeValueConverterStrings.ShortDateFormatString, DisplayCulture);

        /// <summary>
        /// Empty when there is no date.
        /// </summary>
        public static string GetProductFormattedDate(this DateTime? date)
            => date.HasValue ? date.Value.GetProductFormattedDate() : string.Empty;

        /// <summary>
        /// Reads a date written in exactly the given format; on failure the result is
        /// DateTime.MinValue.
        /// </summary>
        public static bool TryConvertToDate(string value, string format, out DateTime date)
            => DateTime.TryParseExact(value, format, DisplayCulture, DateTimeStyles.None, out date);
    }
}
