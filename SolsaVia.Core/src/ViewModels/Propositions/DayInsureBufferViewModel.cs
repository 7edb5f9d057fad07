/*
 * Screen model for the DayInsure proposition page that logs analytics and opens external pages. On
 * initialization it reports the page as an app state. Each of its two commands records a
 * user-action tag and then asks the web navigator to open a fixed URL inside the app.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Propositions
{
    public class DayInsureBufferViewModel : BaseSolsaViaViewModel
    {
        private readonly IWebNavigator _webNavigator;

        /// <summary>
        /// Expression-bodied, so every read of this property builds a fresh command wrapper around
        /// the same handler.
        /// </summary>
        public IAsyncCommand BeginCommand => new NonMvvmCrossAsyncCommand(DoBeginCommand);

        public IAsyncCommand PrivacyPolicyCommand => new NonMvvmCrossAsyncCommand(DoPrivacyPolicyCommand);

        public DayInsureBufferViewModel(IAnalyticsTracker analyticsTracker, IWebNavigator webNavigator) : base(analyticsTracker)
        {
            _webNavigator = webNavigator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(PropositionTags.DayInsurePageTag);
        }

        private Task DoPrivacyPolicyCommand()
        {
            AnalyticsTracker.ReportUserAction(PropositionTags.DayInsurePrivacyPolicyTapped);
            _webNavigator.OpenUrlInternally(ThirdPartyUrls.DayInsurePrivacyPolicyUrl);
            // All the work here is synchronous, so a completed task is enough to satisfy the async
            // command signature.
            return Task.CompletedTask;
        }

        private Task DoBeginCommand()
        {
            AnalyticsTracker.ReportUserAction(PropositionTags.DayInsureBeginTapped);
            _webNavigator.OpenUrlInternally(ThirdPartyUrls.DayInsureUrl);
            return Task.CompletedTask;
        }
    }
}
