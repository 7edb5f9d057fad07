using System.Collections.Generic;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using Bellalin.Mobile.Presentation.Popup;
using SolsaVia.Core.Models.DisplayData.Products;

namespace SolsaVia.Core.ViewModels.Products.Detail.Home
{
    /// <summary>
    /// Home details information view model creator.
    /// </summary>
    public interface IHomeDetailsInformationViewModelCreator
    {
        /// <summary>
        /// Creates a <see cref="DetailsInformationViewModel"/> for the Home Insurance product
        /// </summary>
        /// <param name="clickableItems">An optional list of clickable items (Each clickable item can have a different command)</param>
        /// <returns>The DetailsInformationViewModel for the products details view.</returns>
        DetailsInformationViewModel Create(
            HomeProduct product,
            HomeDisplayData displayData,
            IList<DetailsInformationSectionViewModel> clickableItems,
            ISimplePopupPresenter simplePopupPresenter);

        /// <summary>
        /// Creates a <see cref="DetailsInformationViewModel"/> for the Home Insurance product and Buildings single cover
        /// </summary>
        /// <returns>The DetailsInformationViewModel for the products details view.</returns>
        DetailsInformationViewModel CreateBuildings(HomeProduct product);

        /// <summary>
        /// Creates a <see cref="DetailsInformationViewModel"/> for the Home Insurance product and Contents single cover
        /// </summary>
        /// <returns>The DetailsInformationViewModel for the products details view.</returns>
        DetailsInformationViewModel CreateContents(HomeProduct product);
    }
}
