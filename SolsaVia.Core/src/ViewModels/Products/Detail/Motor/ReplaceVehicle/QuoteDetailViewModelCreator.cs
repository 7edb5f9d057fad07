/*
 * Builds the details view model for a replacement-vehicle quote. The product is converted to motor
 * display data, and the information section is created from the product, that data and the contact
 * command. The given call-to-action items are then attached as that section's footer. Header,
 * call-to-action and status sections are left null, so callers only have the information section
 * to use.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using SolsaVia.Core.Converter;
using SolsaVia.Core.Models.DisplayData.Products;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle
{
    public class QuoteDetailViewModelCreator : IQuoteDetailViewModelCreator
    {
        private readonly IMotorDetailsInformationViewModelCreator _informationCreator;
        private readonly IProductDisplayDataConverter<MotorProduct, MotorDisplayData> _displayDataConverter;

        public QuoteDetailViewModelCreator(
            IMotorDetailsInformationViewModelCreator informationCreator,
            IProductDisplayDataConverter<MotorProduct, MotorDisplayData> displayDataConverter)
        {
            _informationCreator = informationCreator;
            _displayDataConverter = displayDataConverter;
        }

        public DetailsViewModel Create(MotorProduct product, IList<DetailsCallToActionFooterItemViewModel> callToActionFooterItems, IAsyncCommand contactCommand)
        {
            // Guards the product before either collaborator is called with it.
            Throw.IfNull(product, nameof(product));

            var motorDisplayData = _displayDataConverter.GetDetailsDisplayData(product);

            var quoteDetailsViewModel = new DetailsViewModel(
                headerViewModel: null,
                callToActionViewModel: null,
                statusViewModel: null,
                informationViewModel: _informationCreator.CreateQuote(product, motorDisplayData, contactCommand));

            // The footer is set after construction on the information view model returned by
            // CreateQuote, so that call has to return a non-null value; the caller's list is
            // assigned as the footer's CallToActionList.
            quoteDetailsViewModel.InformationViewModel.Footer = new DetailsInformationCallToActionFooterViewModel { CallToActionList = callToActionFooterItems };

            return quoteDetailsViewModel;
        }
    }
}
