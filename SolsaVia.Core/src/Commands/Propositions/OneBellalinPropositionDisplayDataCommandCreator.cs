/*
 * Creates the onward-journey command for the One Bellalin proposition card, which reports the tap
 * and opens the fixed ThirdPartyUrls.OneBellalinUrl in the app with no journey lookup.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.DisplayData.Propositions;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Commands.Propositions
{
    public class OneBellalinPropositionDisplayDataCommandCreator : IPropositionDisplayDataCommandCreator
    {
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;

        public OneBellalinPropositionDisplayDataCommandCreator(IAnalyticsTracker analyticsTracker, IWebNavigator webNavigator)
        {
            _analyticsTracker = analyticsTracker;
            _webNavigator = webNavigator;
        }

        public IAsyncCommand CreatePropositionOnwardJourneyCommand()
        {
            // TaskUtils.CompletedTaskFromAction wraps the synchronous action for the async
            // command; no URL is generated, so there is no null result to check before opening.
            return new NonMvvmCrossAsyncCommand(TaskUtils.CompletedTaskFromAction(() =>
            {
                _analyticsTracker.ReportUserAction(StringResources.Analytics.PropositionTags.OneBellalinCardTapped);
                _webNavigator.OpenUrlInternally(ThirdPartyUrls.OneBellalinUrl);
            }));
        }
    }
}
