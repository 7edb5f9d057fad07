using System.Collections.Generic;
using Bellalin.Mobile.Models.NewBusinessQuotes;

namespace Bellalin.Mobile.ViewModels.DisplayData.NewBusinessQuotes
{
    public interface INewBusinessQuoteDisplayDataBehavior
    {
        /// <summary>
        /// The summary rows of a saved quote, made by the mapper for the quote's kind.
        /// </summary>
        IList<BaseDisplayData> GetQuote(NewBusinessQuote quote, PrincipalPolicyHolder principalPolicyHolder);
    }
}
