using Bellalin.Mobile.Presentation.Details.ViewModels.Status;

namespace Bellalin.Mobile.ViewModels.Support.Products.Details.Status
{
    /// <summary>
    /// Builds the status panel of a product's detail screen (policy term progress, messages, call
    /// to action).
    /// </summary>
    public interface IProductDetailsStatusViewModelCreator<in TProduct>
    {
        DetailsStatusViewModel Create(TProduct product);
    }
}
