/*
 * Turns a MotorProduct into MotorDisplayData. On the card, a cover item appears only for a single
 * vehicle with a known cover type. A model and registration item appears unless the policy
 * validity calculator reports a state with outstanding queries. The details step adds the premium,
 * one entry per insured vehicle from the injected vehicle converter, and the auto-renewal flag.
 * The base converter runs the card step before the details step, and runs both only for valid
 * data.
 */
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Calculator;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Support.Products;
using Bellalin.Mobile.ViewModels.Support.Products.Cards.Converters.ValueConverter;
using SolsaVia.Core.Converter.ProductDetail;
using SolsaVia.Core.Models.DisplayData;
using SolsaVia.Core.Models.DisplayData.ProductDetail;
using SolsaVia.Core.Models.DisplayData.Products;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ValueConverter;

namespace SolsaVia.Core.Converter
{
    public class MotorProductDisplayDataConverter : ProductDisplayDataConverter<MotorProduct, MotorDisplayData>
    {
        /// <summary>
        /// Gives the policy's validity state, which decides whether the model and registration item
        /// is hidden.
        /// </summary>
        private readonly IPolicyValidityStateCalculator _policyValidityStateCalculator;
        /// <summary>
        /// Builds the per-vehicle details entries; it is only called when at least one vehicle is
        /// insured.
        /// </summary>
        private readonly IVehicleDisplayDataConverter _vehicleDisplayDataConverter;

        /// <summary>
        /// When the calculated state is any of these, the card leaves the model and registration
        /// item null.
        /// </summary>
        private readonly IList<PolicyValidityState> _stateCodesWithOutstandingQueries =
            new List<PolicyValidityState>
            {
                PolicyValidityState.ErrorInStart,
                PolicyValidityState.PendingANewQuote,
                PolicyValidityState.QuoteNotStarted,
                PolicyValidityState.RequiredQuoteReferred,
                PolicyValidityState.RequiredQuoteCompleted
            };

        public MotorProductDisplayDataConverter(IProductDataValidator<MotorProduct> productDataValidator,
            IPolicyValidityStateCalculator policyValidityStateCalculator,
            IVehicleDisplayDataConverter vehicleDisplayDataConverter
        )
            : base(productDataValidator)
        {
            _policyValidityStateCalculator = policyValidityStateCalculator;
            _vehicleDisplayDataConverter = vehicleDisplayDataConverter;
        }

        /// <summary>
        /// Both card items can come out null, and the card then leaves them out.
        /// </summary>
        protected override void AddAdditionalCardDisplayData(MotorProduct product, MotorDisplayData displayData)
        {
            displayData.CoverType = GetCoverTypeDescription(product);
            displayData.CarModelRegistration = GetCarModelReg(product);
        }

        /// <summary>
        /// Card items are already set by this point, because the base runs the card step first.
        /// </summary>
        protected override void AddAdditionalDetailsDisplayData(MotorProduct product, MotorDisplayData displayData)
        {
            displayData.Premium = CreatePremiumItem(product);
            displayData.VehicleDisplayData = CreateVehicleDisplayDataItems(product);
            displayData.AutoRenewalOptIn = product.AutoRenewalOptIn;
        }

        /// <summary>
        /// Needs at least one vehicle, since First throws on an empty list. Only the first
        /// vehicle's registration is shown, and the other vehicles are summarised by the format.
        /// For example, with three vehicles the multi-vehicle format gets that registration and the
        /// number 2.
        /// </summary>
        private static string GetRegistrationInformation(IList<InsuredVehicle> vehicles)
        {
            var registration = vehicles.First().Registration;

            // A count of zero cannot reach this switch, because First has already thrown.
            switch (vehicles.Count)
            {
                case 1:
                    return registration;

                case 2:
                    var oneAdditionalVehicleFormat = ProductCardStrings.MotorAdditionalVehiclesFormatOneAdditional;
                    return string.Format(oneAdditionalVehicleFormat, registration);

                default:
                    var multipleAdditionalVehiclesFormat = ProductCardStrings.MotorAdditionalVehiclesFormatMultiAdditional;
                    return string.Format(multipleAdditionalVehiclesFormat, registration, vehicles.Count - 1);
            }
        }

        /// <summary>
        /// Single is safe here because the count check runs first and &amp;&amp; short-circuits.
        /// Policies with several vehicles never show a cover item on the card.
        /// </summary>
        private static bool HasSingleVehicleWithKnownCover(MotorProduct product) =>
            product.InsuredVehicles.Count == 1 && product.InsuredVehicles.Single().CoverType !=
            MotorCoverType.None;

        private static string GetVehicleDescription(MotorProduct product) => product.InsuredVehicles.First().Description;

        /// <summary>
        /// Returns null rather than an empty list when no vehicles are insured.
        /// </summary>
        private IList<VehicleDisplayData> CreateVehicleDisplayDataItems(MotorProduct product)
        {
            IList<VehicleDisplayData> vehicleDisplayDatas = null;
            if (product.InsuredVehicles.Any())
            {
                vehicleDisplayDatas = _vehicleDisplayDataConverter.Convert(product);
            }

            return vehicleDisplayDatas;
        }

        private ProductDisplayDataItem GetCoverTypeDescription(MotorProduct product) =>
            HasSingleVehicleWithKnownCover(product)
                ? CreateProductDisplayDataItem(ProductCardStrings.TitleCover,
                     MotorCoverValueConverter.GetCoverText(product.InsuredVehicles.First().CoverType))
                : null;

        /// <summary>
        /// The validity state is worked out on every call. The vehicle description and the
        /// registration summary are only built when that state is not in the outstanding-queries
        /// list.
        /// </summary>
        private ProductDisplayDataItem GetCarModelReg(MotorProduct product)
        {
            var validityState = _policyValidityStateCalculator.GetState(product);

            return _stateCodesWithOutstandingQueries.Contains(validityState)
                ? null
                : CreateProductDisplayDataItem(
                    ProductCardStrings.MotorTitleModelReg,
                    GetVehicleDescription(product),
                    valueTwo: GetRegistrationInformation(product.InsuredVehicles));
        }

        /// <summary>
        /// Plus variants show monthly instalment text. Other products show the plain premium for
        /// their product type.
        /// </summary>
        private ProductDisplayDataItem CreatePremiumItem(MotorProduct product)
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
