using System;

namespace Bellalin.Mobile.ViewModels.Support.Products.Cards.Converters.ValueConverter
{
    public static class TravelCoverValueConverter
    {
        /// <summary>
        /// The name of a travel cover type as the policy data gives it (AnnualMultiTrip,
        /// SingleTrip, case ignored); any other cover type is shown as it is.
        /// </summary>
        public static string GetCoverDescription(string coverType)
        {
            if (string.IsNullOrWhiteSpace(coverType))
            {
                return null;
            }

            if (string.Equals(coverType, "AnnualMultiTrip", StringComparison.OrdinalIgnoreCase))
            {
                return CoverValueStrings.TravelAnnualMultiTrip;
            }

            if (string.Equals(coverType, "SingleTrip", StringComparison.OrdinalIgnoreCase))
            {
                return CoverValueStrings.TravelSingleTrip;
            }

            return coverType;
        }
    }
}
