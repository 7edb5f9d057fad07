/*
 * Declares a factory contract that builds a details view model from a travel product and its list
 * of call-to-action item view models.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;

namespace SolsaVia.Core.ViewModels.Products.Detail.Travel
{
    public interface ITravelDetailsViewModelCreator
    {
        DetailsViewModel Create(TravelProduct product, IList<BaseDetailsCallToActionItemViewModel> callToActions);
    }
}
