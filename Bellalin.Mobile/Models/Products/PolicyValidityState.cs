/*
 * Names the states a policy can be in. StatableInsuranceProduct.StateCode carries one of these
 * names as text, so the member names carry meaning as well as their values.
 */
namespace Bellalin.Mobile.Models.Products
{
    public enum PolicyValidityState
    {
        // In force, with nothing due.
        Active,
        ErrorInStart,
        ExpiredWithinRenewalWindow,
        ExpiringSoon,
        ExpiringToday,
        PendingANewQuote,
        QuoteNotStarted,
        RenewableNow,
        RenewableSoon,
        RenewableToday,
        RenewableWithinOneMonth,
        RenewableWithinTenDays,
        RenewableWithinThreeMonths,
        RequiredQuoteCompleted,
        RequiredQuoteReferred
    }
}
