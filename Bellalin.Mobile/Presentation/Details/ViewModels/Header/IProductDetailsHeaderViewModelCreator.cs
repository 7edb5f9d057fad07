using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.Presentation.Details.ViewModels.Header
{
    public interface IProductDetailsHeaderViewModelCreator
    {
        /// <summary>
        /// A header with the status text, image and severity that belong to the policy's validity
        /// state.
        /// </summary>
        DetailsHeaderViewModel Create(string title, string imageName, PolicyValidityState validityState);
    }
}
