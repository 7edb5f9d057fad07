/*
 * Builds the excess rows for a home product's buildings or contents cover. Both public methods
 * call one private routine with the cover type. That routine lists each described excess with its
 * currency amount. When the cover exists, it then appends an underwriter-imposed excess row; with
 * no matching cover, the list is empty.
 */
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Products;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Converter.ProductDetail
{
    public class HomeExcessDisplayDataConverter : IHomeExcessDisplayDataConverter
    {
        public IList<KeyValuePair<string, string>> ConvertBuildingsExcesses(HomeProduct product)
        {
            return ConvertExcesses(product, Bellalin.Mobile.Models.Products.HomeCoverType.Buildings);
        }

        public IList<KeyValuePair<string, string>> ConvertContentsExcesses(HomeProduct product)
        {
            return ConvertExcesses(product, Bellalin.Mobile.Models.Products.HomeCoverType.Contents);
        }

        private static HomeCover GetCover(IList<HomeCover> covers, HomeCoverType coverType)
        {
            return covers?.FirstOrDefault(c => c.CoverType == coverType);
        }

        /// <summary>
        /// The label depends on the cover type. The value is a fixed description text, not an
        /// amount.
        /// </summary>
        private static KeyValuePair<string, string> GetUnderwriterExcess(HomeCoverType coverType)
        {
            var label = coverType == HomeCoverType.Buildings ? ProductDetailStrings.BuildingUnderwriterImposedExcess : ProductDetailStrings.ContentsUnderwriterImposedExcess;
            return new KeyValuePair<string, string>(label, ProductDetailStrings.UnderwriterImposedExcessDescription);
        }

        private static IList<KeyValuePair<string, string>> ConvertExcesses(HomeProduct product, HomeCoverType coverType)
        {
            Throw.IfNull(product, "product");

            var displayData = new List<KeyValuePair<string, string>>();

            var cover = GetCover(product.Covers, coverType);
            if (cover != null)
            {
                // If Excesses is null, ?? keeps the empty list so the underwriter row is still
                // added. Excesses with a null or empty description are skipped.
                displayData = cover.Excesses?.Where(e => e.Description.IsNotNullOrEmpty()).Select(e => new KeyValuePair<string, string>(e.Description, e.Amount.ToCurrencyString())).ToList() ?? displayData;
                // Added after the listed excesses, so it is always the last row when the cover
                // exists.
                displayData.Add(GetUnderwriterExcess(coverType));
            }

            return displayData;
        }
    }
}
