/*
 * Pending is 0, so an unset retrieval state reads as Pending.
 */
namespace Bellalin.Mobile.Models.NewBusinessQuotes
{
    public enum NewBusinessQuotesRetrievalState
    {
        Pending,
        Success,
        Failure
    }
}
