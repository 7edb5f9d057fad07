using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.ViewModels.Support.Products.Converters
{
    /// <summary>
    /// The title a product or group account is listed under on the contact us screen.
    /// </summary>
    public interface ISupportItemTitleConverter
    {
        string GetTitle(Product product);

        string GetTitle(GroupAccount groupAccount);
    }
}
