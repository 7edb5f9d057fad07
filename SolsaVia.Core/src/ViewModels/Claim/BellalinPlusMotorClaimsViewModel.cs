/*
 * Gives the motor claims screen two actions: a phone call and a glass-only claim. The glass-only
 * claim opens one of two windscreen web journeys, chosen at random. Both actions report an
 * analytics tag first. The glass path then asks the deep-link behaviour for an unauthenticated
 * journey URI and opens it in an external browser through the web navigator. Like the call action,
 * it reports a page tag when the view initialises.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.StringResources.Claims;

namespace SolsaVia.Core.ViewModels.Claim
{
    public class BellalinPlusMotorClaimsViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// These three constants set the random split for glass-only claims. A draw between
        /// PercentageMin and PercentageMax is compared against PercentageChange.
        /// </summary>
        private const int PercentageMin = 1;
        private const int PercentageMax = 100;
        private const int PercentageChange = 80;

        private readonly IConfirmationDialer _confirmationDialer;
        private readonly IWebNavigator _webNavigator;
        private readonly IPercentageRandomGenerator _percentageRandomGenerator;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;

        /// <summary>
        /// Exposed as a plain ICommand, unlike CallCommand, but backed by the same async command
        /// type. A new instance is created on each read.
        /// </summary>
        public ICommand GlassOnlyClaimsCommand => new NonMvvmCrossAsyncCommand(DoGlassOnlyClaimsCommand);

        public IAsyncCommand CallCommand => new NonMvvmCrossAsyncCommand(DoCallCommand);

        public BellalinPlusMotorClaimsViewModel(IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior, IAnalyticsTracker analyticsTracker, IConfirmationDialer confirmationDialer, IWebNavigator webNavigator, IPercentageRandomGenerator percentageRandomGenerator)
            : base(analyticsTracker)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _confirmationDialer = confirmationDialer;
            _webNavigator = webNavigator;
            _percentageRandomGenerator = percentageRandomGenerator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(ClaimTags.BellalinPlusMotorClaimsPageTag);
        }

        private Task DoCallCommand()
        {
            AnalyticsTracker.ReportUserAction(ClaimTags.BellalinPlusMotorClaimsCallActionTag);
            _confirmationDialer.Dial(new ConfirmationDialerCallModel {PhoneNumber = PhoneNumberStrings.MotorClaimsNumber});
            return Task.CompletedTask;
        }

        private async Task DoGlassOnlyClaimsCommand()
        {
            // Bounds are 1 and 100. Whether 100 itself can be returned depends on the generator.
            int claimChance = _percentageRandomGenerator.GetRandomNumber(PercentageMin, PercentageMax);

            // A draw of 80 or less, such as 37, takes the national windscreen journey. A draw of
            // 81 or more, such as 92, takes the auto windscreen journey, so roughly four in five
            // users go to the first.
            if (claimChance <= PercentageChange)
            {
                await OpenClaimUrlAndReport(ClaimPaths.MotorGlassNationalWindscreenClaimUrl,
                    ClaimTags.BellalinPlusMotorClaimsNationalWindscreenGlassOnlyActionTag);
            }
            else
            {
                await OpenClaimUrlAndReport(ClaimPaths.MotorGlassAutoWindscreenClaimUrl,
                    ClaimTags.BellalinPlusMotorClaimsAutoWindscreenGlassOnlyActionTag);
            }
        }

        /// <summary>
        /// Reports the tag before the journey URI is requested, so the action is counted even when
        /// no page opens.
        /// </summary>
        private async Task OpenClaimUrlAndReport(string url, string tag)
        {
            AnalyticsTracker.ReportUserAction(tag);
            var journeyUri = await _webDeepLinkJourneyBehavior.GetUnauthenticatedWebJourneyAsync(url);
            // A null journey URI ends the action quietly, with no page and no error shown.
            if (journeyUri != null)
            {
                _webNavigator.OpenUrlExternally(journeyUri.AbsoluteUri);
            }
        }
    }
}
