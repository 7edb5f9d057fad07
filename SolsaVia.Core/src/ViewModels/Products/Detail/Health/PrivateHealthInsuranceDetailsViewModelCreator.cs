/*
 * Builds the complete DetailsViewModel for a private health product. It converts the product to
 * display data once and builds a fixed header. It wraps the given call-to-action items in the
 * base-class call-to-action view model. It then hands the display data and the clickable sections
 * to the information creator. All three arguments are null-checked before any conversion runs.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;
using Bellalin.Mobile.Presentation.Details.ViewModels.Header;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using Bellalin.Mobile.ViewModels.Support.Products.Details.Header;
using SolsaVia.Core.Converter;
using SolsaVia.Core.Models.DisplayData.Products;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Products.Detail.Health
{
    public class PrivateHealthInsuranceDetailsViewModelCreator : BaseDetailsViewModelCreator,
        IPrivateHealthInsuranceDetailsViewModelCreator
    {
        private readonly IProductDisplayDataConverter<PrivateHealthInsuranceProduct, PrivateHealthInsuranceDisplayData>
            _displayDataConverter;

        private readonly IPrivateHealthInsuranceDetailsInformationViewModelCreator
            _informationViewModelCreator;

        /// <summary>
        /// Every private health policy shows this same header image.
        /// </summary>
        private const string HeaderImageName = "icon_card_health";

        public PrivateHealthInsuranceDetailsViewModelCreator(IProductDetailsHeaderViewModelCreator headerViewModelCreator,
            IProductDisplayDataConverter<PrivateHealthInsuranceProduct, PrivateHealthInsuranceDisplayData> displayDataConverter,
            IPrivateHealthInsuranceDetailsInformationViewModelCreator informationViewModelCreator) :
            base(headerViewModelCreator)
        {
            _displayDataConverter = displayDataConverter;
            _informationViewModelCreator = informationViewModelCreator;
        }

        public DetailsViewModel Create(PrivateHealthInsuranceProduct product,
            IList<BaseDetailsCallToActionItemViewModel> callToActions,
            IList<DetailsInformationSectionViewModel> clickableItems)
        {
            Throw.IfNull(product, nameof(product));
            Throw.IfNull(callToActions, nameof(callToActions));
            Throw.IfNull(clickableItems, nameof(clickableItems));

            // The display data is converted once and used only for the information part; the
            // header and call-to-action parts do not depend on the product's data.
            var displayData = _displayDataConverter.GetDetailsDisplayData(product);
            var headerViewModel = CreateHeaderViewModel();
            var callToActionViewModel = CreateCallToActionViewModel(callToActions);
            // The information creator appends clickableItems after its own sections and rejects an
            // empty list, so the non-null check above is not its only requirement.
            var informationViewModel = _informationViewModelCreator.Create(displayData, clickableItems);

            return new DetailsViewModel(headerViewModel, callToActionViewModel, null, informationViewModel);
        }

        /// <summary>
        /// Takes no input, so the header title and image are the same for every policy.
        /// </summary>
        private DetailsHeaderViewModel CreateHeaderViewModel()
        {
            return new DetailsHeaderViewModel
            {
                ImageName = HeaderImageName,
                Title = ProductStrings.PrivateHealthInsurance
            };
        }
    }
}
