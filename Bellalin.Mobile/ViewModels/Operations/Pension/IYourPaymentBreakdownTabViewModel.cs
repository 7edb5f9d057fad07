/*
 * Marks the payment breakdown tab and adds nothing to the pension tab contract.
 */
using Bellalin.Mobile.ViewModels.Pensions.Tabs;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public interface IYourPaymentBreakdownTabViewModel : IPensionTabViewModel
    {
    }
}
