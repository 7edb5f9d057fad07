/*
 * Fills the card fields specific to a response product, on top of what the validator-driven base
 * converter produces. Cover, excess and next monthly premium each fall back to the shared
 * Unavailable text when their source is missing, so all three fields are assigned on every call.
 */
using System;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.DisplayData.Products;
using Bellalin.Mobile.Models.Products;
using SolsaVia.Core.StringResources;
using Bellalin.Mobile.ViewModels.Support.Products;
using SolsaVia.Core.Models.DisplayData.Products;

namespace SolsaVia.Core.Converter
{
    public class ResponseProductDisplayDataConverter : ProductDisplayDataConverter<ResponseProduct, ResponseDisplayData>
    {
        public ResponseProductDisplayDataConverter(IProductDataValidator<ResponseProduct> productDataValidator)
            : base(productDataValidator)
        {
        }

        protected override void AddAdditionalCardDisplayData(ResponseProduct product, ResponseDisplayData displayData)
        {
            displayData.Cover = CreateProductDisplayDataItem(ProductCardStrings.TitleCover, GetCoverDataItemText(product.CoverType));
            displayData.Excess = CreateProductDisplayDataItem(ProductStrings.Excess, GetExcessDataItemText(product.Excess));
            displayData.NextMonthlyPremium = CreateProductDisplayDataItem(ProductDetailStrings.NextMonthlyPremium, GetNextMonthlyPremiumText(product.Premium));
        }

        /// <summary>
        /// Only null or empty counts as missing here, so a whitespace-only cover type is shown as
        /// it is.
        /// </summary>
        static string GetCoverDataItemText(string coverType) => coverType.IsNotNullOrEmpty() ? coverType : CommonStrings.Unavailable;

        /// <summary>
        /// A null excess shows Unavailable, whereas zero has a value and is formatted as currency.
        /// </summary>
        static string GetExcessDataItemText(decimal? excess) => excess.HasValue ? excess.Value.ToCurrencyString() : CommonStrings.Unavailable;

        /// <summary>
        /// A null premium and a premium without a next installment both give Unavailable. The
        /// null-conditional stops the NextInstallment read on a null premium.
        /// </summary>
        static string GetNextMonthlyPremiumText(RegularPremium premium) => premium?.NextInstallment != null ? premium.NextInstallment.Value.ToCurrencyString() : CommonStrings.Unavailable;
    }
}
