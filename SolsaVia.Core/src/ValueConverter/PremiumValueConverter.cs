/*
 * Turns a regular premium into display text. Each public method first calls IsPremiumValid, which
 * accepts a non-null premium whose value is above zero, or any value when the product type is
 * exactly "Motor". The value is then rendered with ToCurrencyString and wrapped in a resource
 * format chosen by frequency. Two lookup tables map each Frequency to a per-period or installment
 * label, with None mapped to an empty string. Invalid premiums give an empty string, except in
 * GetPremiumTextWithFrequencyPerTimePeriod, which gives ErrorStrings.Unavailable.
 */
using System;
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Products;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ValueConverter
{
    public static class PremiumValueConverter
    {
        /// <summary>
        /// Read by direct indexing, so a Frequency value missing from this table throws
        /// KeyNotFoundException.
        /// </summary>
        private static readonly IDictionary<Frequency, string> FrequencyValuesPerTimePeriod = new Dictionary<Frequency, string>
        {
            { Frequency.Monthly, ProductDetailStrings.Monthly },
            { Frequency.Quarterly, ProductDetailStrings.Quarterly },
            { Frequency.Termly, ProductDetailStrings.Termly },
            { Frequency.HalfYearly, ProductDetailStrings.HalfYearly },
            { Frequency.Yearly, ProductDetailStrings.Yearly },
            { Frequency.LunarMonthly, ProductDetailStrings.LunarMonthly },
            { Frequency.BiAnnually, ProductDetailStrings.BiAnnually },
            { Frequency.Fortnightly, ProductDetailStrings.Fortnightly },
            { Frequency.Weekly, ProductDetailStrings.Weekly },
            { Frequency.None, string.Empty }
        };

        /// <summary>
        /// Looked up only when the frequency is not None, so
        /// GetPremiumTextWithFrequencyInInstallments never reaches this table's None entry.
        /// </summary>
        private static readonly IDictionary<Frequency, string> FrequencyValuesInInstallments = new Dictionary<Frequency, string>
        {
            { Frequency.Monthly, ValueConverterStrings.PaymentInstallmentsMonthly },
            { Frequency.Quarterly, ValueConverterStrings.PaymentInstallmentsQuarterly },
            { Frequency.Termly, ValueConverterStrings.PaymentInstallmentsTermly },
            { Frequency.HalfYearly, ValueConverterStrings.PaymentInstallmentsHalfYearly },
            { Frequency.Yearly, ValueConverterStrings.PaymentInstallmentsYearly },
            { Frequency.LunarMonthly, ValueConverterStrings.PaymentInstallmentsLunarMonthly },
            { Frequency.BiAnnually, ValueConverterStrings.PaymentInstallmentsBiAnnualy },
            { Frequency.Fortnightly, ValueConverterStrings.PaymentInstallmentsFortnightly },
            { Frequency.Weekly, ValueConverterStrings.PaymentInstallmentsWeekly },
            { Frequency.None, string.Empty }
        };

        /// <summary>
        /// Gets the premium text.
        /// </summary>
        /// <param name="premium">The premium.</param>
        /// <param name="productType">Type of the product.</param>
        /// <returns>Premium text value.</returns>
        public static string GetPremiumText(RegularPremium premium, string productType)
        {
            var premiumText = string.Empty;

            // A null premium, or a zero or negative value for a non-Motor product, leaves
            // premiumText empty.
            if (IsPremiumValid(premium, productType))
            {
                var formattedValue = premium.Value.ToCurrencyString();
                // Yearly shows the bare amount; every other frequency, None included, puts the
                // amount into the PaymentInstallments format.
                premiumText = premium.PaymentFrequency == Frequency.Yearly
                    ? formattedValue
                    : string.Format(ValueConverterStrings.PaymentInstallments, formattedValue);
            }

            return premiumText;
        }

        /// <summary>
        /// Gets the premium text with frequency in installments in string format.
        /// </summary>
        /// <param name="premium">The premium.</param>
        /// <param name="frequency">The frequency.</param>
        /// <param name="productType">Type of the product.</param>
        /// <returns>Formatted premium</returns>
        public static string GetPremiumTextWithFrequencyInInstallments(RegularPremium premium, Frequency frequency, string productType)
        {
            var premiumText = string.Empty;

            if (IsPremiumValid(premium, productType))
            {
                var formattedValue = premium.Value.ToCurrencyString();
                // Uses the frequency argument, not premium.PaymentFrequency; None falls back to
                // the plain installments format, and any other value fills the description slot
                // from the installments table.
                premiumText = frequency == Frequency.None
                    ? string.Format(ValueConverterStrings.PaymentInstallments, formattedValue)
                    : string.Format(ValueConverterStrings.PaymentInstallmentsWithDescription, formattedValue, GetFormattedFrequencyInInstallments(frequency));
            }

            return premiumText;
        }

        /// <summary>
        /// Gets the premium text with frequency per time period in string format.
        /// </summary>
        /// <param name="premium">The premium.</param>
        /// <param name="productType">Type of the product.</param>
        /// <returns>Formatted premium</returns>
        public static string GetPremiumTextWithFrequencyPerTimePeriod(RegularPremium premium, string productType)
        {
            // Starts from Unavailable rather than empty, so invalid input shows that message.
            var premiumText = ErrorStrings.Unavailable;

            if (IsPremiumValid(premium, productType))
            {
                var formattedValue = premium.Value.ToCurrencyString();
                // For example, a Monthly premium gives the formatted amount, a space, then
                // ProductDetailStrings.Monthly.
                premiumText = premium.PaymentFrequency == Frequency.None
                    ? string.Format(ValueConverterStrings.PaymentInstallments, formattedValue)
                    : formattedValue + " " + GetFormattedFrequencyPerTimePeriod(premium.PaymentFrequency);
            }

            return premiumText;
        }

        private static string GetFormattedFrequencyPerTimePeriod(Frequency frequency) => FrequencyValuesPerTimePeriod[frequency];

        private static string GetFormattedFrequencyInInstallments(Frequency frequency) => FrequencyValuesInInstallments[frequency];

        /// <summary>
        /// Validates the premium by checking if the value is higher than 0 if not Motor product.
        /// </summary>
        /// <param name="premium">The premium.</param>
        /// <param name="productType">Type of the product.</param>
        private static bool IsPremiumValid(RegularPremium premium, string productType)
            => premium != null && (productType == "Motor" || premium.Value > 0);
    }
}
