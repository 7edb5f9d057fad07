using System.Collections.Generic;
using Bellalin.Mobile.Models.NewBusinessQuotes;

namespace Bellalin.Mobile.Behaviors.NewBusiness
{
    /// <summary>
    /// The saved quotes known so far and whether their download has finished.
    /// </summary>
    public class QuotesResult
    {
        public NewBusinessQuotesRetrievalState RetrievalState { get; set; }

        public IList<QuoteDetail> Quotes { get; set; } = new List<QuoteDetail>();
    }
}
