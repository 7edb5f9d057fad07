/*
 * No data; signals only that new business quotes were retrieved.
 */
namespace Bellalin.Mobile.Models.NewBusinessQuotes
{
    public class NewBusinessQuotesRetrievalSuccessEvent
    {
    }
}
