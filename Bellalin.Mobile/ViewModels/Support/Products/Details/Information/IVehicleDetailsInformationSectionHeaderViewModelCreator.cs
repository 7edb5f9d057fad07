using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;

namespace Bellalin.Mobile.ViewModels.Support.Products.Details.Information
{
    /// <summary>
    /// The header of the information section about an insured vehicle.
    /// </summary>
    public interface IVehicleDetailsInformationSectionHeaderViewModelCreator
    {
        DetailsInformationSectionHeaderViewModel Create(InsuredVehicle vehicle);
    }
}
