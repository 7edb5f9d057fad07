/*
 * Creates the renewal commands for a policy. One renew overload opens a web renewal journey built
 * from the renewal path format, the policy number, and the campaign and source codes. The other
 * navigates in-app to the policy renewal review screen, and the view-renew command opens the
 * policy overview journey. Every command reports its analytics tag first, and web journeys open
 * in-app only when a non-null URL comes back.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Renew;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using SolsaVia.Core.Behaviors.Web;
using SolsaVia.Core.ViewModels.Account.Authentication;
using SolsaVia.Core.ViewModels.Products.Renew;
using System;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Commands
{
    public class RenewCommandCreator : IRenewCommandCreator
    {
        private readonly IRenewWebJourneyBehavior _renewWebJourneyBehavior;
        private readonly IPolicyWebJourneyBehavior _policyWebJourneyBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly ISimpleNavigator _simpleNavigator;
        private readonly IWebNavigator _webNavigator;

        public RenewCommandCreator(IRenewWebJourneyBehavior renewWebJourneyBehavior,
                                                IPolicyWebJourneyBehavior productWebJourneyBehavior,
                                                IAnalyticsTracker analyticsTracker,
                                                ISimpleNavigator simpleNavigator,
                                                IWebNavigator webNavigator)
        {
            _renewWebJourneyBehavior = renewWebJourneyBehavior;
            _policyWebJourneyBehavior = productWebJourneyBehavior;
            _analyticsTracker = analyticsTracker;
            _simpleNavigator = simpleNavigator;
            _webNavigator = webNavigator;
        }

        /// <summary>
        /// The overloads are told apart by their parameter count: passing campaign and source codes
        /// selects the web journey, while passing just the tag and policy number selects in-app
        /// review.
        /// </summary>
        public IAsyncCommand CreateRenewCommand(string analyticsTag, string securePolicyNumber, string campaignCode, string sourceCode) =>
            new NonMvvmCrossAsyncCommand(() => PerformRenewal(analyticsTag, RenewalPaths.RenewalPathFormat, securePolicyNumber, campaignCode, sourceCode));

        public IAsyncCommand CreateRenewCommand(string analyticsTag, string securePolicyNumber)
        {
            // Written as a Func<Task> returning a completed task because the navigation is
            // synchronous.
            Func<Task> task = () =>
            {
                _analyticsTracker.ReportUserAction(analyticsTag);

                // The policy number travels to ReviewPolicyRenewalViewModel as encoded dictionary
                // data.
                var navigationData = new SecurePolicyNumberNavigationData { SecurePolicyNumber = securePolicyNumber };
                _simpleNavigator.NavigateTo<ReviewPolicyRenewalViewModel>(navigationData.EncodeIntoDictionary());

                return Task.CompletedTask;
            };

            return new NonMvvmCrossAsyncCommand(task);
        }

        public IAsyncCommand CreateViewRenewCommand(string analyticsTag, string securePolicyNumber) =>
            new NonMvvmCrossAsyncCommand(() => PerformViewRenewal(analyticsTag));

        private async Task PerformRenewal(string analyticsTag, string renewalPath, string securePolicyNumber, string campaignCode, string sourceCode)
        {
            _analyticsTracker.ReportUserAction(analyticsTag);
            // The path format comes first, then the policy number, campaign code and source code;
            // a null URL leaves the user in place with the tap already reported.
            var url = await _renewWebJourneyBehavior.GenerateRenewJourneyUri(renewalPath, securePolicyNumber, campaignCode, sourceCode);
            if (url != null)
            {
                _webNavigator.OpenUrlInternally(url.AbsoluteUri);
            }
        }

        private async Task PerformViewRenewal(string analyticsTag)
        {
            _analyticsTracker.ReportUserAction(analyticsTag);
            // The overview journey takes no arguments, so the destination comes entirely from the
            // policy web-journey behavior.
            var url = await _policyWebJourneyBehavior.GenerateOverviewJourney();
            if (url != null)
            {
                _webNavigator.OpenUrlInternally(url.AbsoluteUri);
            }
        }
    }
}
