using System.Linq;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;

namespace Bellalin.Mobile.ViewModels.Support.Products.Details.Information
{
    /// <summary>
    /// Heads an insured vehicle's section with the vehicle and its registration ("Ford Focus,
    /// AB12 CDE").
    /// </summary>
    public class VehicleDetailsInformationSectionHeaderViewModelCreator : IVehicleDetailsInformationSectionHeaderViewModelCreator
    {
        public DetailsInformationSectionHeaderViewModel Create(InsuredVehicle vehicle) =>
            new DetailsInformationSectionHeaderViewModel { Title = Join(vehicle.Description, vehicle.Registration) };

        internal static string Join(params string[] parts) => string.Join(", ", parts.Where(p => !string.IsNullOrWhiteSpace(p)));
    }

    /// <summary>
    /// Heads an insured address's section with its first line and postcode.
    /// </summary>
    public class AddressDetailsInformationSectionHeaderViewModelCreator : IAddressDetailsInformationSectionHeaderViewModelCreator
    {
        public DetailsInformationSectionHeaderViewModel Create(Address address) =>
            new DetailsInformationSectionHeaderViewModel { Title = VehicleDetailsInformationSectionHeaderViewModelCreator.Join(address?.AddressLine1, address?.Postcode) };
    }
}
