/*
 * Fills the travel card fields on top of the validator-driven base converter: start and end dates,
 * a cover description, the auto-renewal flag and, for the Bellalin Plus variant only, a group
 * account item built from the subscription number. Dates go through the shared date converter and
 * are replaced with the Unavailable text when it returns null or empty. The end date is taken from
 * LastDateOfCover.
 */
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.DisplayData.Products;
using Bellalin.Mobile.Models.Products;
using SolsaVia.Core.StringResources;
using Bellalin.Mobile.ViewModels.Support.Products;
using Bellalin.Mobile.ViewModels.Support.Products.Cards.Converters.ValueConverter;
using SolsaVia.Core.Models.DisplayData.Products;

namespace SolsaVia.Core.Converter
{
    public class TravelProductDisplayDataConverter : ProductDisplayDataConverter<TravelProduct, TravelDisplayData>
    {
        public TravelProductDisplayDataConverter(IProductDataValidator<TravelProduct> productDataValidator)
            : base(productDataValidator)
        {
        }

        protected override void AddAdditionalCardDisplayData(TravelProduct product, TravelDisplayData displayData)
        {
            displayData.StartDate = CreateProductDisplayDataItem(ProductCardStrings.TitleStartDate, GetStartDate(product));
            displayData.EndDate = CreateProductDisplayDataItem(ProductDetailStrings.EndDate, GetEndDate(product));
            displayData.Cover = CreateProductDisplayDataItem(ProductCardStrings.TitleCover, TravelCoverValueConverter.GetCoverDescription(product.CoverType));
            // Copied as a raw flag rather than wrapped in a display item like the other fields.
            displayData.AutoRenewalOptIn = product.AutoRenewalOptIn;

            // For other variants SubscriptionNumber is not assigned here, so it keeps whatever
            // value displayData already held.
            if (product.IsBellalinPlusVariant())
            {
                displayData.SubscriptionNumber = CreateProductDisplayDataItem(ProductDetailStrings.GroupAccount, product.SubscriptionNumber);
            }
        }

        /// <summary>
        /// Takes the InsuranceProduct base type, so the helper needs only StartDate and works for
        /// any insurance product passed to it.
        /// </summary>
        static string GetStartDate(InsuranceProduct product)
        {
            var date = DateTimeValueConverter.GetProductFormattedDate(product.StartDate);
            return date.IsNotNullOrEmpty() ? date : CommonStrings.Unavailable;
        }

        static string GetEndDate(InsuranceProduct product)
        {
            var date = DateTimeValueConverter.GetProductFormattedDate(product.LastDateOfCover);
            return date.IsNotNullOrEmpty() ? date : CommonStrings.Unavailable;
        }
    }
}
