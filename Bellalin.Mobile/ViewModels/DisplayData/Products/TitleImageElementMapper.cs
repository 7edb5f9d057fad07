/*
 * Builds a product card's title row: an image loaded by resource name beside the product's display
 * name, tagged with the secure policy number. The icon name is chosen by product type; several
 * types share one icon, and unmatched types get the minimum-data icon.
 */
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Models.Products.BellalinOnline;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.ViewModels.DisplayData.Products
{
    /// <summary>
    /// The product's name after the card icon of its kind (the app's drawables icon_card_*).
    /// </summary>
    public class TitleImageElementMapper : ITitleImageElementMapper
    {
        public ElementViewModel GetTitleImageElement(Product product)
        {
            var image = new ImageData(ImageSource.ResourceName, GetIconName(product));
            return new ElementImageTextViewModel(image, product.DisplayName, ElementTextStyle.Title)
            {
                DataContext = product.SecurePolicyNumber
            };
        }

        private static string GetIconName(Product product)
        {
            // Both motor cases share one icon, and the four financial types share another. A
            // product matching none of the listed types gets icon_card_minimum_data.
            switch (product)
            {
                case BellalinOnlineMotorProduct _:
                case MotorProduct _:
                    return "icon_card_motor";
                case HomeProduct _:
                    return "icon_card_home";
                case TravelProduct _:
                    return "icon_card_travel";
                case PrivateHealthInsuranceProduct _:
                    return "icon_card_health";
                case ResponseProduct _:
                    return "icon_card_breakdown";
                case ProtectionProduct _:
                    return "icon_card_life";
                case PensionProduct _:
                case InvestmentProduct _:
                case MyMoneyProduct _:
                case GroupProduct _:
                    return "icon_card_financial";
                default:
                    return "icon_card_minimum_data";
            }
        }
    }
}
