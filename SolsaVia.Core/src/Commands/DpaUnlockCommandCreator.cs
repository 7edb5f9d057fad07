/*
 * Creates the two commands offered for unlocking a locked policy: answering security questions on
 * the web, or continuing to a photo identity journey. The questions command asks the policy
 * web-journey behavior for an unlock URL and opens it externally through the caller-supplied web
 * navigator. The onward command reports analytics, starts a performance-tracked operation and
 * navigates to the consent screen with the encoded navigation data.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.Behaviors.Web;
using SolsaVia.Core.ViewModels.Account.Authentication;
using SolsaVia.Core.ViewModels.NavigationData;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Commands
{
    public class DpaUnlockCommandCreator : IDpaUnlockCommandCreator
    {
        private readonly IPolicyWebJourneyBehavior _policyWebJourneyBehavior;
        private readonly IDiagnosticsTracker _diagnosticsTracker;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly ISimpleNavigator _simpleNavigator;

        public DpaUnlockCommandCreator(IPolicyWebJourneyBehavior policyWebJourneyBehavior,
                                               IDiagnosticsTracker diagnosticsTracker,
                                               IAnalyticsTracker analyticsTracker,
                                               ISimpleNavigator simpleNavigator)
        {
            _policyWebJourneyBehavior = policyWebJourneyBehavior;
            _diagnosticsTracker = diagnosticsTracker;
            _analyticsTracker = analyticsTracker;
            _simpleNavigator = simpleNavigator;
        }

        /// <summary>
        /// The web navigator comes from the caller rather than the constructor, so each command
        /// uses whichever navigator was passed when it was created.
        /// </summary>
        public IAsyncCommand CreateDpaUnlockPolicyWithQuestionsCommand(IDictionary<string, object> productAdditionalData, IWebNavigator webNavigator) =>
            new NonMvvmCrossAsyncCommand(() => GeneratePolicyWebQuestionsCommand(productAdditionalData, webNavigator));

        public IAsyncCommand<string> CreateDpaUnlockOnwardJourneyCommand(IDictionary<string, object> productAdditionalData, DpaUnlockNavigationData navigationData) =>
            new NonMvvmCrossAsyncCommand<string>(s =>
            {
                _analyticsTracker.ReportUserAction(StringResources.Analytics.DpaUnlockTags.DpaUnlockPolicyPhotoUnlockTappedTag, productAdditionalData);
                // Only the start of the photo-unlock operation is recorded here.
                _diagnosticsTracker.GetOperationPerformanceTracker().OperationStarted(StringResources.AppDynamics.Operations.IdvPhotoUnlock);

                _simpleNavigator.NavigateTo<ConsentViewModel>(navigationData.EncodeIntoDictionary());

                return Task.CompletedTask;
            });

        private async Task GeneratePolicyWebQuestionsCommand(IDictionary<string, object> productAdditionalData, IWebNavigator webNavigator)
        {
            // A null URL means no journey was generated; nothing is then reported or opened, so
            // the questions tap is counted only when a page actually opens.
            var url = await _policyWebJourneyBehavior.GenerateLockedPolicyUnlockJourney();
            if (url != null)
            {
                _analyticsTracker.ReportUserAction(StringResources.Analytics.DpaUnlockTags.DpaUnlockPolicyQuestionsTappedTag, productAdditionalData);
                webNavigator.OpenUrlExternally(url.AbsoluteUri);
            }
        }
    }
}
