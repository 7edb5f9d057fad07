using System.Collections.Generic;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using SolsaVia.Core.Models.DisplayData.Products;

namespace SolsaVia.Core.ViewModels.Products.Detail.Health
{
    /// <summary>
    /// Private health creator interface.
    /// </summary>
    public interface IPrivateHealthInsuranceDetailsInformationViewModelCreator
    {
        /// <summary>
        /// Creates a <see cref="DetailsInformationViewModel"/> using the PMI product (Cigna/BUPA)
        /// </summary>
        /// <param name="clickableItems">An optional list of clickable items (Each clickable item can have a different command)</param>
        /// <returns>The DetailsInformationViewModel for the products details view.</returns>
        DetailsInformationViewModel Create(
            PrivateHealthInsuranceDisplayData displayData,
            IList<DetailsInformationSectionViewModel> clickableItems);
    }
}
