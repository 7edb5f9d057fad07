/*
 * Shows the summary of one saved quote. SetUp reads the quote type and reference from the
 * navigation context. It reports a page analytics state only for home and motor quotes. It then
 * fetches the quote by reference and maps the quote and principal policy holder into display data.
 * The screen binds to that data.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Diagnostics.Logging;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.NewBusiness;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.NewBusinessQuotes;
using Bellalin.Mobile.ViewModels.Mvx;
using SolsaVia.Core.ViewModels.Errors;
using SolsaVia.Core.ViewModels.Policies;

namespace SolsaVia.Core.ViewModels.Explore
{

    public class NewBusinessQuoteSummaryViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Only Home and Motor have page tags; any other quote type is shown without a page
        /// analytics report.
        /// </summary>
        private static readonly IDictionary<QuoteType, string> PageTags = new Dictionary<QuoteType, string>
        {
            { QuoteType.Home, StringResources.Analytics.NewBusinessQuotesTags.SavedQuotesHomeSummaryPageTag },
            { QuoteType.Motor, StringResources.Analytics.NewBusinessQuotesTags.SavedQuotesMotorSummaryPageTag }
        };

        private IList<BaseDisplayData> _displayData;
        private readonly INewBusinessQuoteDisplayDataBehavior _newBusinessQuoteDisplayDataBehavior;
        private readonly INewBusinessQuotesRetrievalBehavior _newBusinessQuotesRetrievalBehavior;

        /// <summary>
        /// Stays null until a quote loads; the setter goes through SetProperty so bound views can
        /// pick up the new list.
        /// </summary>
        public IList<BaseDisplayData> DisplayData
        {
            get => _displayData;
            private set => SetProperty(ref _displayData, value);
        }

        public NewBusinessQuoteSummaryViewModel(IAnalyticsTracker analyticsTracker,
            INewBusinessQuoteDisplayDataBehavior newBusinessQuoteDisplayDataBehavior,
            INewBusinessQuotesRetrievalBehavior newBusinessQuotesRetrievalBehavior) : base(analyticsTracker)
        {
            _newBusinessQuoteDisplayDataBehavior = newBusinessQuoteDisplayDataBehavior;
            _newBusinessQuotesRetrievalBehavior = newBusinessQuotesRetrievalBehavior;
        }

        public async Task SetUp()
        {
            var navigationData = this.GetNavigationContext<NewBusinessQuoteNavigationData>();

            // The page state is reported before the fetch, so it is recorded even when no quote
            // comes back.
            if (PageTags.TryGetValue(navigationData.QuoteType, out var tag))
            {
                var pageAnalyticsParameters = new Dictionary<string, object>
                {
                    { StringResources.Analytics.NewBusinessQuotesTags.QuoteReferenceContextId, navigationData.QuoteReference }
                };
                AnalyticsTracker.ReportAppState(tag, pageAnalyticsParameters);
            }

            // Loaded by reference alone; the quote type from navigation is used only for the
            // analytics tag.
            var newBusinessQuote = await _newBusinessQuotesRetrievalBehavior.GetQuote(navigationData.QuoteReference);
            // A null response or a response without ResultData ends setup early and leaves
            // DisplayData as it was, null on first load.
            if (newBusinessQuote?.ResultData == null)
            {
                return;
            }

            DisplayData = _newBusinessQuoteDisplayDataBehavior.GetQuote(newBusinessQuote.ResultData.Quote,
                newBusinessQuote.ResultData.PrincipalPolicyHolder);
        }
    }
}
