/*
 * Builds the home claim data disclaimer screen: a bulleted breakdown of five points and a contact
 * detail text with one tappable link to the privacy policy. Both element view models are created
 * in ViewIsInitializing, so they are null until it runs. Tapping the link reports an analytics
 * action, resolves the privacy policy path to an unauthenticated web journey and opens that
 * journey inside the app.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.StringResources.Claims;

namespace SolsaVia.Core.ViewModels.Products.Claim
{
    public class HomeClaimDataDisclaimerViewModel : BaseSolsaViaViewModel
    {
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IWebNavigator _webNavigator;

        /// <summary>
        /// The setters are private. Both properties are assigned only in ViewIsInitializing, and
        /// each call replaces them with new instances.
        /// </summary>
        public ElementBulletedListViewModel BreakdownViewModel { get; private set; }
        public ElementLinksViewModel ContactDetailViewModel { get; private set; }
        
        public HomeClaimDataDisclaimerViewModel(
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IAnalyticsTracker analyticsTracker,
            IWebNavigator webNavigator)
            : base(analyticsTracker)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _webNavigator = webNavigator;
        }
        
        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            
            AnalyticsTracker.ReportAppState(ClaimTags.HomeClaimDataDisclaimerPageTag);

            BreakdownViewModel = new ElementBulletedListViewModel(new List<string>
            {
                HomeClaimStrings.DataDisclaimerBreakdownPointOne,
                HomeClaimStrings.DataDisclaimerBreakdownPointTwo,
                HomeClaimStrings.DataDisclaimerBreakdownPointThree,
                HomeClaimStrings.DataDisclaimerBreakdownPointFour,
                HomeClaimStrings.DataDisclaimerBreakdownPointFive
            });

            // The single key-value pair joins the link section text to its command. The contact
            // detail text is passed as the second argument.
            ContactDetailViewModel = new ElementLinksViewModel(
                new List<KeyValuePair<string, IAsyncCommand>>
                {
                    new KeyValuePair<string, IAsyncCommand>(
                        HomeClaimStrings.DataDisclaimerContactDetailLinkSection, 
                        new NonMvvmCrossAsyncCommand(PerformPrivacyPolicyNavigation))
                },
                HomeClaimStrings.DataDisclaimerContactDetail);
        }

        private async Task PerformPrivacyPolicyNavigation()
        {
            // The tap is reported before the journey lookup, so it is counted even when no URI
            // comes back.
            AnalyticsTracker.ReportUserAction(ClaimTags.HomeClaimsDataDisclaimerPrivacyPolicyTappedActionTag);
            
            var url = ClaimPaths.HomeClaimPrivacyPolicyPath;
            var journeyUri = await _webDeepLinkJourneyBehavior.GetUnauthenticatedWebJourneyAsync(url);
            // A null journey URI leaves the user on this screen with nothing opened.
            if (journeyUri != null)
            {
                _webNavigator.OpenUrlInternally(journeyUri.AbsoluteUri);
            }
        }
    }
}
