using System.Threading.Tasks;
using Bellalin.Mobile.Models.Results;

namespace Bellalin.Mobile.Behaviors.NewBusiness
{
    public interface INewBusinessQuotesRetrievalBehavior
    {
        /// <summary>
        /// The saved quotes to feature; RetrievalState is Pending while the background download
        /// (NewBusinessQuotesRetrievalBackgroundBehavior) is still running.
        /// </summary>
        Task<Result<QuotesResult>> GetHighestPriorityQuotes();

        Task<Result<QuoteResult>> GetQuote(string quoteReference);
    }
}
