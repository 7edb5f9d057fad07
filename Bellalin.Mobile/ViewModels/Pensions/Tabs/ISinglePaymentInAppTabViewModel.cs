/*
 * A marker for the in-app single payment tab, built from a pension product.
 */
namespace Bellalin.Mobile.ViewModels.Pensions.Tabs
{
    public interface ISinglePaymentInAppTabViewModel : IPensionTabViewModel
    {
    }
}
