using System.Collections.Generic;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using SolsaVia.Core.Models.DisplayData.Products;

namespace SolsaVia.Core.ViewModels.Products.Detail.Health
{
    /// <summary>
    /// Interface for ViewModel creator for health insurance products.
    /// </summary>
    public interface IPrivateHealthInsuranceDetailsViewModelCreator
    {
        /// <summary>
        /// Creates a <see cref="DetailsViewModel"/> using the PMI product (Cigna/BUPA)
        /// </summary>
        /// <param name="clickableItems">An optional list of clickable items (Each clickable item can have a different command)</param>
        /// <returns>The DetailsViewModel for the Private Health Insurance product</returns>
        DetailsViewModel Create(
            PrivateHealthInsuranceProduct product,
            IList<BaseDetailsCallToActionItemViewModel> callToActions,
            IList<DetailsInformationSectionViewModel> clickableItems);
    }
}
