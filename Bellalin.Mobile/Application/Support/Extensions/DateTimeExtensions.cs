using System;

namespace Bellalin.Mobile.Application.Support.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The date, or DateTime.MinValue when there is none.
        /// </summary>
        public static DateTime GetDateTime(this DateTime? date) => date.GetValueOrDefault();

        /// <summary>
        /// The ordinal suffix of the day of the month, written after the day number and shown
        /// raised: "st" for the 1st, 21st and 31st, "nd" for the 2nd and 22nd, "rd" for the 3rd
        /// and 23rd, "th" for every other day (11th, 12th and 13th included). Empty without a date.
        /// </summary>
        public static string GetSuperscriptOrdinal(this DateTime? date)
            => date.HasValue ? GetOrdinalSuffix(date.Value.Day) : string.Empty;

        public static string GetSuperscriptOrdinal(this DateTime date) => GetOrdinalSuffix(date.Day);

        private static string GetOrdinalSuffix(int number)
        {
            var lastTwoDigits = Math.Abs(number) % 100;
            if (lastTwoDigits >= 11 && lastTwoDigits <= 13)
            {
                return "th";
            }

            switch (lastTwoDigits % 10)
            {
                case 1:
                    return "st";
                case 2:
                    return "nd";
                case 3:
                    return "rd";
                default:
                    return "th";
            }
        }
    }
}
