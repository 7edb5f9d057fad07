/*
 * Tax relief actions that the payment submit screens report through their events.
 */
namespace Bellalin.Mobile.ViewModels.Pensions
{
    public enum SinglePaymentSubmitEventType
    {
        TaxRelief,
        TaxReliefUrl
    }
}
