/*
 * Maps a motor cover type to its display name from CoverValueStrings; only comprehensive and third
 * party, fire and theft have one.
 */
using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.ViewModels.Support.Products.Cards.Converters.ValueConverter
{
    public static class MotorCoverValueConverter
    {
        /// <summary>The cover's name; null when the cover is none or unknown.</summary>
        public static string GetCoverText(MotorCoverType coverType)
        {
            switch (coverType)
            {
                case MotorCoverType.Comprehensive:
                    return CoverValueStrings.MotorComprehensive;
                case MotorCoverType.ThirdPartyFireAndTheft:
                    return CoverValueStrings.MotorThirdPartyFireAndTheft;
                // Every other MotorCoverType value lands here and yields null.
                default:
                    return null;
            }
        }
    }
}
