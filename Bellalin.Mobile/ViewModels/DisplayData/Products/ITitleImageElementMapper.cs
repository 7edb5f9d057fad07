using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.ViewModels.DisplayData.Products
{
    /// <summary>
    /// The title row of a product card: the product's name with its icon.
    /// </summary>
    public interface ITitleImageElementMapper
    {
        ElementViewModel GetTitleImageElement(Product product);
    }
}
