/*
 * Asks the mapper factory for the quote's mapper and returns what that mapper builds. A null quote
 * skips the factory call entirely. A null mapper and a null list from the mapper both become a new
 * empty list, so callers never get null.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.NewBusinessQuotes;

namespace Bellalin.Mobile.ViewModels.DisplayData.NewBusinessQuotes
{
    public class NewBusinessQuoteDisplayDataBehavior : INewBusinessQuoteDisplayDataBehavior
    {
        private readonly INewBusinessQuoteMapperFactory _mapperFactory;

        public NewBusinessQuoteDisplayDataBehavior(INewBusinessQuoteMapperFactory mapperFactory)
        {
            _mapperFactory = mapperFactory;
        }

        /// <summary>
        /// A quote of a kind no mapper handles gives an empty list.
        /// </summary>
        public IList<BaseDisplayData> GetQuote(NewBusinessQuote quote, PrincipalPolicyHolder principalPolicyHolder)
        {
            var mapper = quote == null ? null : _mapperFactory.GetMapperForQuote(quote);
            return mapper?.GetDisplayData(quote, principalPolicyHolder) ?? new List<BaseDisplayData>();
        }
    }
}
