using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.ViewModels.Support.Products
{
    /// <summary>
    /// Whether the customer has passed the data-protection check needed to see a product's details.
    /// </summary>
    public interface IDpaStatusChecker
    {
        bool HasCompletedDpaCheck(Product product);
    }
}
