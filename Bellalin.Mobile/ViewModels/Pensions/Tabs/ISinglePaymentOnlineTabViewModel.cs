/*
 * A marker for the online single payment tab, which the factory builds without arguments.
 */
namespace Bellalin.Mobile.ViewModels.Pensions.Tabs
{
    public interface ISinglePaymentOnlineTabViewModel : IPensionTabViewModel
    {
    }
}
