/*
 * Card pay events; the card screen raises TapSubmitPayment when it opens the page and
 * PaymentDeclinedError when the customer returns unpaid.
 */
namespace Bellalin.Mobile.ViewModels.Pensions
{
    public enum SinglePaymentCardPayEventType
    {
        TapSubmitPayment,
        CardError,
        CardRefusedError,
        InvalidCardDetailsError,
        PaymentDeclinedError,
        FailedErrorMessage,
        ErrorCallButtonTap,
        ErrorCallSection
    }
}
