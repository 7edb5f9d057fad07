/*
 * Builds the command for tapping the Sherpa proposition card. It reports the tap to analytics,
 * then opens the fixed Sherpa third-party URL with OpenUrlInternally, with no authentication step.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.DisplayData.Propositions;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Commands.Propositions
{
    public class SherpaPropositionDisplayDataCommandCreator : IPropositionDisplayDataCommandCreator
    {
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;

        public SherpaPropositionDisplayDataCommandCreator(IAnalyticsTracker analyticsTracker, IWebNavigator webNavigator)
        {
            _analyticsTracker = analyticsTracker;
            _webNavigator = webNavigator;
        }

        public IAsyncCommand CreatePropositionOnwardJourneyCommand() =>
            new NonMvvmCrossAsyncCommand(TaskUtils.CompletedTaskFromAction(() =>
            {
                // Analytics is sent before the URL opens, so the tap is recorded whatever the
                // navigator then does.
                _analyticsTracker.ReportUserAction(StringResources.Analytics.PropositionTags.SherpaCardTapped);
                _webNavigator.OpenUrlInternally(ThirdPartyUrls.SherpaUrl);
            }));
    }
}
