/*
 * A marker for the regular payment tab, which the tab factory creates without arguments.
 */
namespace Bellalin.Mobile.ViewModels.Pensions.Tabs
{
    public interface IMakePaymentsRegularPaymentTabViewModel : IPensionTabViewModel
    {
    }
}
