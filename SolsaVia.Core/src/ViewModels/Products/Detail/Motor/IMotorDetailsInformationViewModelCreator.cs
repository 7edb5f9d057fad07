using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using Bellalin.Mobile.Presentation.Popup;
using SolsaVia.Core.Models.DisplayData.Products;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor
{
    /// <summary>
    /// Interface for ViewModel creator for Motor insurance products.
    /// </summary>
    public interface IMotorDetailsInformationViewModelCreator
    {
        /// <summary>
        /// Creates a <see cref="DetailsInformationViewModel"/> using the Insurance product
        /// </summary>
        /// <param name="clickableItems">An optional list of clickable items (Each clickable item can have a different command)</param>
        /// <returns>The DetailsInformationViewModel for the products details view.</returns>
        DetailsInformationViewModel Create(
            MotorProduct product,
            MotorDisplayData displayData,
            IList<DetailsInformationSectionViewModel> clickableItems,
            ISimplePopupPresenter simplePopupPresenter);

        /// <summary>
        /// Creates a <see cref="DetailsInformationViewModel"/> for the details of a vehicle.
        /// </summary>
        /// <returns>The Motor Vehicle DetailsInformationViewModel.</returns>
        DetailsInformationViewModel CreateVehicle(MotorProduct product, string registrationNumber, MotorDisplayData displayData);

        /// <summary>
        /// Creates a <see cref="DetailsInformationViewModel"/> for a motor product.
        /// </summary>
        DetailsInformationViewModel CreateQuote(MotorProduct product, MotorDisplayData displayData, IAsyncCommand contactCommand);
    }
}
