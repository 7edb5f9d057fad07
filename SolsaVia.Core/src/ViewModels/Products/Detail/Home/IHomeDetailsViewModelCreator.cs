using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using Bellalin.Mobile.Presentation.Popup;

namespace SolsaVia.Core.ViewModels.Products.Detail.Home
{
    /// <summary>
    /// Interface for ViewModel creator for Home insurance products.
    /// </summary>
    public interface IHomeDetailsViewModelCreator
    {
        /// <summary>
        /// Creates a <see cref="DetailsViewModel"/> using the Home Insurance product
        /// </summary>
        /// <param name="clickableItems">An optional list of clickable items (Each clickable item can have a different command)</param>
        /// <returns><see cref="DetailsViewModel"/> for the Home Insurance product</returns>
        DetailsViewModel Create(
            HomeProduct product,
            IList<BaseDetailsCallToActionItemViewModel> callToActions,
            ISimplePopupPresenter simplePopupPresenter,
            IList<DetailsInformationSectionViewModel> clickableItems = null,
            IAsyncCommand statusCommand = null);

        /// <summary>
        /// Creates a <see cref="DetailsViewModel"/> using the Home Insurance product with Buildings single cover
        /// </summary>
        /// <returns><see cref="DetailsViewModel"/> for the Home Insurance product</returns>
        DetailsViewModel CreateBuildings(HomeProduct product, IList<BaseDetailsCallToActionItemViewModel> callToActions);

        /// <summary>
        /// Creates a <see cref="DetailsViewModel"/> using the Home Insurance product with Contents single cover
        /// </summary>
        /// <returns><see cref="DetailsViewModel"/> for the Home Insurance product</returns>
        DetailsViewModel CreateContents(HomeProduct product, IList<BaseDetailsCallToActionItemViewModel> callToActions);
    }
}
