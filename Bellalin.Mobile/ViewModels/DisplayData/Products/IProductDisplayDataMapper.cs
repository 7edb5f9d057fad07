/*
 * Maps one product to the card shown for it.
 */
using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.ViewModels.DisplayData.Products
{
    public interface IProductDisplayDataMapper
    {
        CardDisplayData GetDisplayData(Product product);
    }
}
