/*
 * Turns a HomeProduct into HomeDisplayData for the product card and the product details view. The
 * base converter validates the product and only calls these hooks when the data is valid. The card
 * hook adds the insured address and cover items. The details hook adds the same two items and then
 * the premium, the list of additional covers and the auto-renewal flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Support.Products;
using Bellalin.Mobile.ViewModels.Support.Products.Cards.Converters.ValueConverter;
using SolsaVia.Core.Models.DisplayData;
using SolsaVia.Core.Models.DisplayData.Products;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ValueConverter;

namespace SolsaVia.Core.Converter
{
    public class HomeProductDisplayDataConverter : ProductDisplayDataConverter<HomeProduct, HomeDisplayData>
    {
        public HomeProductDisplayDataConverter(IProductDataValidator<HomeProduct> productDataValidator) : 
            base(productDataValidator)
        {
        }

        protected override void AddAdditionalCardDisplayData(HomeProduct product, HomeDisplayData displayData) =>
            AddCommonHomeDisplayData(product, displayData);

        protected override void AddAdditionalDetailsDisplayData(HomeProduct product, HomeDisplayData displayData)
        {
            AddCommonHomeDisplayData(product, displayData);

            displayData.Premium = CreatePremiumItem(product);
            displayData.AdditionalCoverItems = CreateAdditionalCoverItems(product);
            displayData.AutoRenewalOptIn = product.AutoRenewalOptIn;
        }

        /// <summary>
        /// Returns null unless TryAny reports add-ons, so the details view can leave out the whole
        /// section. Otherwise it pairs the additional cover heading with each add-on's description,
        /// in add-on order. For example, two add-ons give the heading plus a list of two
        /// descriptions.
        /// </summary>
        private static Tuple<string, IList<string>> CreateAdditionalCoverItems(HomeProduct product)
        {
            Tuple<string, IList<string>> additionals = null;
            if (product.AddOns.TryAny())
            {
                var items = product.AddOns.Select(a => a.Description).ToList();
                additionals = new Tuple<string, IList<string>>(ProductDetailStrings.AdditionalCoverDetails, items);
            }

            return additionals;
        }

        private void AddCommonHomeDisplayData(HomeProduct product, HomeDisplayData displayData)
        {
            displayData.InsuredAddress = CreateAddressItem(product);
            displayData.Cover = CreateCoverItem(product);
        }

        /// <summary>
        /// The cover type is turned into text by HomeCoverValueConverter. The item has only a first
        /// title and value.
        /// </summary>
        private ProductDisplayDataItem CreateCoverItem(HomeProduct product) =>
            CreateProductDisplayDataItem(
                ProductCardStrings.TitleCover,
                HomeCoverValueConverter.GetCoverDescription(product.CoverType)
            );

        /// <summary>
        /// The address counts as present only when RiskAddress is not null and its AddressLine1 is
        /// non-empty. In that case the first value is that line and the second is the whole address
        /// on one line. If either check fails, the first value is the shared Unavailable text and
        /// the second value stays null.
        /// </summary>
        private ProductDisplayDataItem CreateAddressItem(HomeProduct product)
        {
            var address = product.RiskAddress?.AddressLine1;
            var (addressLine, addressDetail) = address.IsNotNullOrEmpty()
                ? (address, AddressValueConverter.OneLineAddress(product.RiskAddress))
                : (CommonStrings.Unavailable, null);
            
            return CreateProductDisplayDataItem(
                ProductCardStrings.HomeTitleInsuredAddress,
                addressLine,
                valueTwo: addressDetail
            );
        }

        /// <summary>
        /// Bellalin Plus variants show the premium as monthly instalment text. Every other product
        /// shows the plain premium text for its product type.
        /// </summary>
        private ProductDisplayDataItem CreatePremiumItem(RenewableInsuranceProduct product)
        {
            var premium = product.IsBellalinPlusVariant()
                ? PremiumValueConverter.GetPremiumTextWithFrequencyInInstallments(product.Premium, Frequency.Monthly, product.ProductType)
                : PremiumValueConverter.GetPremiumText(product.Premium, product.ProductType);

            return CreateProductDisplayDataItem(
                ProductDetailStrings.Premium,
                premium
            );
        }
    }
}
