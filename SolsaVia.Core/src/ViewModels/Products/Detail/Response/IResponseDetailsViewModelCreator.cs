/*
 * Declares a factory contract that builds a details view model from a response product and its
 * list of call-to-action item view models.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;

namespace SolsaVia.Core.ViewModels.Products.Detail.Response
{
    public interface IResponseDetailsViewModelCreator
    {
        DetailsViewModel Create(ResponseProduct product, IList<BaseDetailsCallToActionItemViewModel> callToActions);
    }
}
