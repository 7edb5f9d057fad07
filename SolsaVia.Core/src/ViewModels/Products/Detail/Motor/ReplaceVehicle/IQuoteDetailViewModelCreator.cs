/*
 * Declares a factory contract that builds a quote details view model for a motor product. It takes
 * footer call-to-action items and a contact command as inputs.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle {
    public interface IQuoteDetailViewModelCreator {
        DetailsViewModel Create(MotorProduct product,
            IList<DetailsCallToActionFooterItemViewModel> callToActionFooterItems,
            IAsyncCommand contactCommand);
    }
}
