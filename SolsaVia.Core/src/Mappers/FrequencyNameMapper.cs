/*
 * Maps a Frequency value to its display name from the ProductDetailStrings resources, holding no
 * state between calls.
 */
using Bellalin.Mobile.Models.Products;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Mappers
{
    /// <summary>
    /// Gives the display name of a payment frequency, e.g. "Monthly" for Frequency.Monthly.
    /// </summary>
    public class FrequencyNameMapper
    {
        /// <summary>
        /// Each listed member returns its own string; for example, Frequency.Quarterly gives
        /// ProductDetailStrings.Quarterly. A Frequency member added later falls to default until a
        /// case is written for it.
        /// </summary>
        public string GetFrequencyName(Frequency frequency)
        {
            switch (frequency)
            {
                case Frequency.Weekly:
                    return ProductDetailStrings.Weekly;
                case Frequency.Fortnightly:
                    return ProductDetailStrings.Fortnightly;
                case Frequency.LunarMonthly:
                    return ProductDetailStrings.LunarMonthly;
                case Frequency.Monthly:
                    return ProductDetailStrings.Monthly;
                case Frequency.Quarterly:
                    return ProductDetailStrings.Quarterly;
                case Frequency.Termly:
                    return ProductDetailStrings.Termly;
                case Frequency.HalfYearly:
                    return ProductDetailStrings.HalfYearly;
                case Frequency.BiAnnually:
                    return ProductDetailStrings.BiAnnually;
                case Frequency.Yearly:
                    return ProductDetailStrings.Yearly;
                // Callers get string.Empty, not null, here, so a check for a missing name must
                // test for an empty string.
                default:
                    // Frequency.None and unknown values have no name.
                    return string.Empty;
            }
        }
    }
}
