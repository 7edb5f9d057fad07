/*
 * Turns a plan's review date, reference number and tier into an ordered list of label/value pairs
 * for display. Each value is added only when it is present: a review date that has a value, a
 * reference number that is not null or whitespace, and a tier other than Unknown. The list order
 * is date, then reference, then tier, and it is empty when none apply.
 */
using System;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Products;
using System.Collections.Generic;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Converter.ProductDetail
{
    public class BellalinPlusDisplayDataConverter : IBellalinPlusDisplayDataConverter
    {
        public IList<KeyValuePair<string, string>> Convert(string referenceNumber, DateTime? reviewDate, Tier tier)
        {
            var results = new List<KeyValuePair<string, string>>();

            if (reviewDate.HasValue)
            {
                results.Add(new KeyValuePair<string, string>(ProductDetailStrings.AnnualReviewDate, GetFormattedDate(reviewDate.Value)));
            }

            if (referenceNumber.IsNotNullOrWhitespace())
            {
                results.Add(new KeyValuePair<string, string>(ProductDetailStrings.ReferenceNumber, referenceNumber));
            }

            if (tier != Tier.Unknown)
            {
                // The tier value is the enum member's name as produced by ToString, not a
                // localised label.
                results.Add(new KeyValuePair<string, string>(ProductDetailStrings.Tier, tier.ToString()));
            }

            return results;
        }

        /// <summary>
        /// The date pattern comes from the string resources, so the displayed date format is
        /// controlled there.
        /// </summary>
        static string GetFormattedDate(DateTime dateTime) => dateTime.ToString(ProductDetailStrings.AnnualReviewDateFormat);
    }
}
