/*
 * Confirm button text and trailing text for editing a fund allocation.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Pension
{
    public interface ISinglePaymentInAppEditFundAllocationResources
    {
        string ButtonConfirm { get; }

        string TrailingText { get; }
    }
}
