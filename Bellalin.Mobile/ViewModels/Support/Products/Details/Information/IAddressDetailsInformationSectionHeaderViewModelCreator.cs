using Bellalin.Mobile.Models;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;

namespace Bellalin.Mobile.ViewModels.Support.Products.Details.Information
{
    /// <summary>
    /// The header of the information section about an insured address.
    /// </summary>
    public interface IAddressDetailsInformationSectionHeaderViewModelCreator
    {
        DetailsInformationSectionHeaderViewModel Create(Address address);
    }
}
