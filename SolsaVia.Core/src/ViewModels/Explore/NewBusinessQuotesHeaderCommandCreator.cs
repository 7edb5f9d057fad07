/*
 * Makes the tap command for a saved-quote header row. The command captures the quote. When it
 * runs, it reports a user action for home and motor quotes, then navigates to the quote summary.
 * It passes the quote type and reference as encoded navigation data, which the summary view model
 * reads back in its SetUp.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.NewBusiness;
using Bellalin.Mobile.ViewModels.Navigation;

namespace SolsaVia.Core.ViewModels.Explore
{
    public class NewBusinessQuotesHeaderCommandCreator: INewBusinessQuotesHeaderCommandCreator
    {
        /// <summary>
        /// Keyed like the summary page tags; quote types missing here navigate without any
        /// user-action report.
        /// </summary>
        private static readonly IDictionary<QuoteType, string> UserActionTags = new Dictionary<QuoteType, string>
        {
            { QuoteType.Motor, StringResources.Analytics.NewBusinessQuotesTags.SavedQuotesMotorSummaryUserActionTag },
            { QuoteType.Home, StringResources.Analytics.NewBusinessQuotesTags.SavedQuotesHomeSummaryUserActionTag }
        };

        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly ISimpleNavigator _simpleNavigator;

        public NewBusinessQuotesHeaderCommandCreator(IAnalyticsTracker analyticsTracker, ISimpleNavigator simpleNavigator)
        {
            _analyticsTracker = analyticsTracker;
            _simpleNavigator = simpleNavigator;
        }

        public IAsyncCommand GetCommand(QuoteDetail quote)
        {
            // The lambda captures the quote, so analytics and navigation happen each time the
            // command executes, not when it is created.
            return new NonMvvmCrossAsyncCommand(() => NavigateToNewBusinessQuoteSummaryViewModel(quote));
        }

        private Task NavigateToNewBusinessQuoteSummaryViewModel(QuoteDetail quote)
        {
            if (UserActionTags.TryGetValue(quote.Type, out var userActionTag))
            {
                var userActionContextParameters = new Dictionary<string, object>
                {
                    { StringResources.Analytics.NewBusinessQuotesTags.QuoteReferenceContextId, quote.Reference }
                };

                _analyticsTracker.ReportUserAction(userActionTag, userActionContextParameters);
            }

            // The summary screen reads these two values back from its navigation context.
            var newBusinessQuoteNavigationData = new NewBusinessQuoteNavigationData
            {
                QuoteType = quote.Type,
                QuoteReference = quote.Reference
            };

            _simpleNavigator.NavigateTo<NewBusinessQuoteSummaryViewModel>(newBusinessQuoteNavigationData.EncodeIntoDictionary());
            // Nothing here is awaited, so a completed task satisfies the async command's delegate.
            return Task.CompletedTask;
        }
    }
}
