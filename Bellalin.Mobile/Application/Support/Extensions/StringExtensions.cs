using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Bellalin.Mobile.Application.Support.Extensions
{
    public static class StringExtensions
    {
        private const char AnalyticsNameSeparator = '_';

        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        public static bool IsNotNullOrEmpty(this string value) => !string.IsNullOrEmpty(value);

        public static bool IsNullOrWhitespace(this string value) => string.IsNullOrWhiteSpace(value);

        public static bool IsNotNullOrWhitespace(this string value) => !string.IsNullOrWhiteSpace(value);

        /// <summary>
        /// True when the word occurs in the text with a word boundary on both sides, so
        /// "TermsOfUse.html" is found in "file:///TermsOfUse.html" but not in
        /// "MyDriveTermsOfUse.html". The match is case-sensitive; a null text or word never matches.
        /// </summary>
        public static bool CheckForMatchingWholeWord(this string text, string word)
        {
            if (text == null || string.IsNullOrEmpty(word))
            {
                return false;
            }

            return Regex.IsMatch(text, $@"(?<!\w){Regex.Escape(word)}(?!\w)", RegexOptions.CultureInvariant);
        }

        /// <summary>
        /// Upper-cases the first character and leaves the rest as it is ("face ID" becomes
        /// "Face ID"). Null and empty strings come back unchanged.
        /// </summary>
        public static string CapitalizeFirstLetter(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            return char.ToUpper(value[0], CultureInfo.InvariantCulture) + value.Substring(1);
        }

        /// <summary>
        /// The text in the form analytics names take (like the app's tags, e.g. "login_action"):
        /// lower case, each run of characters other than letters and digits replaced by one
        /// underscore, no underscore at either end. "privateGet quote" becomes "privateget_quote".
        /// </summary>
        public static string AnalyticsName(this string value)
        {
            if (value == null)
            {
                return null;
            }

            var builder = new StringBuilder(value.Length);
            var pendingSeparator = false;
            foreach (var character in value.ToLowerInvariant())
            {
                if (char.IsLetterOrDigit(character))
                {
                    if (pendingSeparator && builder.Length > 0)
                    {
                        builder.Append(AnalyticsNameSeparator);
                    }

                    builder.Append(character);
                    pendingSeparator = false;
                }
                else
                {
                    pendingSeparator = true;
                }
            }

            return builder.ToString();
        }
    }
}
