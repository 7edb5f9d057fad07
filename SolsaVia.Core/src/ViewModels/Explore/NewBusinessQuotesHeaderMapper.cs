/*
 * Turns a list of quote details into large action header rows. It keeps only home and motor
 * quotes, each titled with its product name. Each row has a formatted premium subtitle, a
 * formatted reference and a tap command from the injected command creator.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Behaviors.NewBusiness;
using Bellalin.Mobile.Presentation.Elements;

namespace SolsaVia.Core.ViewModels.Explore
{
    public class NewBusinessQuotesHeaderMapper: INewBusinessQuotesHeaderMapper
    {
        private readonly INewBusinessQuotesHeaderCommandCreator _commandCreator;

        /// <summary>
        /// Acts as both a title lookup and a filter: quote types absent from this map produce no
        /// header row.
        /// </summary>
        private readonly IDictionary<QuoteType, string> _quoteHeaderTitles = new Dictionary<QuoteType, string>
        {
            { QuoteType.Home, StringResources.ProductStrings.HomeInsurance },
            { QuoteType.Motor, StringResources.ProductStrings.MotorInsurance}
        };

        public NewBusinessQuotesHeaderMapper(INewBusinessQuotesHeaderCommandCreator commandCreator)
        {
            _commandCreator = commandCreator;
        }

        /// <summary>
        /// Output keeps input order but may be shorter. For example, quotes of types Home, Motor
        /// and a third type give two rows. An empty list gives an empty list, and a null list
        /// throws when the foreach starts.
        /// </summary>
        public IList<ElementLargeActionViewModel> CreateQuoteHeader(IList<QuoteDetail> quotes)
        {
            var headerLargeActionViewModels = new List<ElementLargeActionViewModel>();
            foreach (var quote in quotes)
            {
                if (_quoteHeaderTitles.TryGetValue(quote.Type, out var quoteHeaderTitle))
                {
                    // The premium is inserted into a localized format string, so its look follows
                    // that resource.
                    var quoteSubTitle = string.Format(StringResources.NewBusinessQuotesStrings.AnnualPremiumSuffixFormat, quote.Premium);
                    var quoteCommand = _commandCreator.GetCommand(quote);
                    var quoteReference = string.Format(StringResources.NewBusinessQuotesStrings.QuoteReferencePrefixFormat, quote.Reference);

                    // The third and fifth constructor arguments are left null; the reference text
                    // goes in last.
                    headerLargeActionViewModels.Add(new ElementLargeActionViewModel(quoteHeaderTitle, quoteSubTitle, null, quoteCommand, null, quoteReference));
                }
            }

            return headerLargeActionViewModels;
        }
    }
}
