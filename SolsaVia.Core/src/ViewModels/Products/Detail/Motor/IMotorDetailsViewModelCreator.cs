/*
 * Declares a factory contract that builds a details view model for a motor product in three forms:
 * a general view, a vehicle view for a given registration number, and a quote view with a contact
 * command.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using Bellalin.Mobile.Presentation.Popup;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor
{
    public interface IMotorDetailsViewModelCreator
    {
        /// <summary>
        /// The clickable sections and the status command default to null, so callers that have
        /// neither can leave them out.
        /// </summary>
        DetailsViewModel Create(MotorProduct product,
            IList<BaseDetailsCallToActionItemViewModel> callToActions,
            ISimplePopupPresenter simplePopupPresenter,
            IList<DetailsInformationSectionViewModel> clickableItems = null,
            IAsyncCommand statusCommand = null);

        DetailsViewModel CreateVehicle(MotorProduct product,
            string registrationNumber,
            IList<BaseDetailsCallToActionItemViewModel> callToActions);
        DetailsViewModel CreateQuote(MotorProduct product, IAsyncCommand contactCommand);
    }
}
