/*
 * A marker for the pension detail tab, which the tab factory creates from a pension product.
 */
namespace Bellalin.Mobile.ViewModels.Pensions.Tabs
{
    public interface IPensionDetailTabViewModel : IPensionTabViewModel
    {
    }
}
