/*
 * Creates the profile screen commands. Change details and edit address via web request
 * authenticated deep links and open them with OpenUrlInternally. Edit address and paperless
 * preferences push native view models instead. Each handler reports its analytics tag first, and
 * every command is built with the same one-second value.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Preferences;
using SolsaVia.Core.ViewModels.Profile;
using System;
using System.Threading.Tasks;

namespace SolsaVia.Core.Commands.Profile
{
    public class ProfileCommandCreator : IProfileCommandCreator
    {
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IWebNavigator _webNavigator;
        private readonly ISimpleNavigator _simpleNavigator;
        private readonly IAnalyticsTracker _analyticsTracker;

        public ProfileCommandCreator(
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IWebNavigator webNavigator,
            ISimpleNavigator simpleNavigator,
            IAnalyticsTracker analyticsTracker)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _webNavigator = webNavigator;
            _simpleNavigator = simpleNavigator;
            _analyticsTracker = analyticsTracker;
        }

        /// <summary>
        /// (int)TimeSpan.FromSeconds(1).TotalMilliseconds evaluates to 1000, the millisecond value
        /// passed to every auto-resetting command here.
        /// </summary>
        public IAsyncCommand CreateChangeDetailsCommand() =>
            new NonMvvmCrossAutoResettingAsyncCommand(DoChangeDetails, (int)TimeSpan.FromSeconds(1).TotalMilliseconds);

        public IAsyncCommand CreateEditPaperlessPreferencesCommand() =>
            new NonMvvmCrossAutoResettingAsyncCommand(DoEditPaperlessPreferences, (int)TimeSpan.FromSeconds(1).TotalMilliseconds);

        public IAsyncCommand CreateEditAddressViaWebCommand() =>
            new NonMvvmCrossAutoResettingAsyncCommand(DoEditAddressViaWeb, (int)TimeSpan.FromSeconds(1).TotalMilliseconds);

        public IAsyncCommand CreateEditAddressCommand() =>
            new NonMvvmCrossAutoResettingAsyncCommand(DoEditAddress, (int)TimeSpan.FromSeconds(1).TotalMilliseconds);

        /// <summary>
        /// Reports the same address tag as DoEditAddress, so analytics does not separate the web
        /// and native address routes.
        /// </summary>
        private async Task DoEditAddressViaWeb()
        {
            _analyticsTracker.ReportUserAction(StringResources.Analytics.ProfileTags.AddressTappedTag);
            var webJourney = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(ProfilePaths.EditAddressPath);

            // A success status and a non-null Uri are both needed; otherwise the command ends
            // silently.
            if (webJourney.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success && webJourney.Uri != null)
            {
                _webNavigator.OpenUrlInternally(webJourney.Uri.AbsoluteUri);
            }
        }

        /// <summary>
        /// Synchronous work is returned as a completed task to fit the command's Func&lt;Task&gt;
        /// shape.
        /// </summary>
        private Task DoEditAddress()
        {
            _analyticsTracker.ReportUserAction(StringResources.Analytics.ProfileTags.AddressTappedTag);
            _simpleNavigator.NavigateTo<ChangeAddressViewModel>();

            return Task.CompletedTask;
        }

        private async Task DoChangeDetails()
        {
            _analyticsTracker.ReportUserAction(StringResources.Analytics.ProfileTags.ChangePersonalDetailsTappedTag);
            // MyProfilePath is fixed, so no identifier is involved.
            var webJourney = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(ProfilePaths.MyProfilePath);

            if (webJourney.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success && webJourney.Uri != null)
            {
                _webNavigator.OpenUrlInternally(webJourney.Uri.AbsoluteUri);
            }
        }

        /// <summary>
        /// Like DoEditAddress, this only reports and navigates, with no web journey.
        /// </summary>
        private Task DoEditPaperlessPreferences()
        {
            _analyticsTracker.ReportUserAction(StringResources.Analytics.ProfileTags.PaperlessPreferencesTappedTag);

            _simpleNavigator.NavigateTo<PaperlessPreferencesViewModel>();

            return Task.CompletedTask;
        }
    }
}
