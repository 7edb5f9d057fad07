/*
 * Adds the details-only data for a protection product: sum assured, premium, cover description and
 * end date. The card gets only the common data from the base converter. The premium item is
 * created only for critical illness cover. Cover types that have no mapped description give an
 * empty string.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Support.Products;
using SolsaVia.Core.Models.DisplayData;
using SolsaVia.Core.Models.DisplayData.Products;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ValueConverter;

namespace SolsaVia.Core.Converter
{
    public class ProtectionProductDisplayDataConverter : ProductDisplayDataConverter<ProtectionProduct, ProtectionDisplayData>
    {
        /// <summary>
        /// Only Decreasing and Level cover have descriptions. Any other value is shown as an empty
        /// string.
        /// </summary>
        private readonly IDictionary<ProtectionCoverType, string> _coverTypeDescriptions = new Dictionary<ProtectionCoverType, string>
        {
            {ProtectionCoverType.Decreasing, ProductStrings.DecreasingCover},
            {ProtectionCoverType.Level, ProductStrings.LevelCover}
        };

        public ProtectionProductDisplayDataConverter(IProductDataValidator<ProtectionProduct> productDataValidator) : base(productDataValidator)
        {
        }

        protected override void AddAdditionalDetailsDisplayData(ProtectionProduct product, ProtectionDisplayData displayData)
        {
            // A missing sum assured shows the product API error text instead of an amount.
            displayData.SumAssured = CreateProductDisplayDataItem(ProductStrings.SumAssured, GetSumAssuredText(product.SumAssured));

            displayData.Premium = GetPremiumDisplayItem(product);
            
            displayData.Cover = CreateProductDisplayDataItem(ProductDetailStrings.Cover, GetCoverText(product.CoverType));

            // EndDate is formatted with the shared product date format.
            displayData.EndDate = CreateProductDisplayDataItem(ProductDetailStrings.Expires, product.EndDate.GetProductFormattedDate());
        }

        /// <summary>
        /// Only critical illness shows a premium, as a per-time-period amount. Every other
        /// protection type leaves Premium null.
        /// </summary>
        private ProductDisplayDataItem GetPremiumDisplayItem(ProtectionProduct product)
        {
            if (product.ProtectionType == ProtectionType.CriticalIllness)
            {
                return CreateProductDisplayDataItem(
                    ProductDetailStrings.Premium, 
                    PremiumValueConverter.GetPremiumTextWithFrequencyPerTimePeriod(product.Premium, product.ProductType)
                );
            }

            return null;
        }

        /// <summary>
        /// A value turns into currency text, and null turns into the API error text.
        /// </summary>
        private string GetSumAssuredText(decimal? sumAssured) => 
            sumAssured.HasValue ? sumAssured.Value.ToCurrencyString() : ProductStrings.ProductApiError;

        /// <summary>
        /// TryGetValue leaves the description null when the cover type is missing, and that null
        /// becomes an empty string.
        /// </summary>
        private string GetCoverText(ProtectionCoverType coverType)
        {
            _coverTypeDescriptions.TryGetValue(coverType, out var description);
            return description ?? string.Empty;
        }
    }
}
