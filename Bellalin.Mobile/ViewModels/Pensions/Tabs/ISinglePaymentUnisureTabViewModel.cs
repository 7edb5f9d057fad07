/*
 * A marker for the Unisure single payment tab, which the factory builds without arguments.
 */
namespace Bellalin.Mobile.ViewModels.Pensions.Tabs
{
    public interface ISinglePaymentUnisureTabViewModel : IPensionTabViewModel
    {
    }
}
