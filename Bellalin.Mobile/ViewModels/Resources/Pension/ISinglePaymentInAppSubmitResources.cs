/*
 * Texts for submitting a payment: in-progress text, API failure alert title and message, and a net
 * tooltip.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Pension
{
    public interface ISinglePaymentInAppSubmitResources
    {
        string SubmittingPaymentFormText { get; }

        string ApiFailureTitle { get; }

        string ApiFailureMessage { get; }

        string NetToolTipTitle { get; }

        string NetToolTipDescription { get; }
    }
}
