/*
 * Maps a home cover type to its display name from CoverValueStrings, with All getting the combined
 * buildings and contents name.
 */
using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.ViewModels.Support.Products.Cards.Converters.ValueConverter
{
    public static class HomeCoverValueConverter
    {
        /// <summary>The cover's name; null when the cover is unknown.</summary>
        public static string GetCoverDescription(HomeCoverType coverType)
        {
            switch (coverType)
            {
                case HomeCoverType.Buildings:
                    return CoverValueStrings.HomeBuildings;
                case HomeCoverType.Contents:
                    return CoverValueStrings.HomeContents;
                case HomeCoverType.All:
                    return CoverValueStrings.HomeBuildingsAndContents;
                // Any other value, including one not declared in HomeCoverType, lands here, so
                // callers must check for null before showing it.
                default:
                    return null;
            }
        }
    }
}
