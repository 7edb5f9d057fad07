/*
 * Logs the user out by announcing the logout on the event bus, resetting the app update check,
 * clearing photo verification status and tailored offers, then recording the outcome in session
 * diagnostics. When the logout was not started by the user it also navigates to the login screen,
 * flagging that the inactivity timer expired.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.AppUpdate;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Behaviors.Logout;
using Bellalin.Mobile.Behaviors.TailoredOffers;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.Models.Events;
using SolsaVia.Core.ViewModels.Account;
using Bellalin.Mobile.ViewModels.Navigation;

namespace SolsaVia.Core.Behaviors.Logout
{
    public class LogoutBehavior : ILogoutBehavior
    {
        private readonly IAppUpdateBehavior _appUpdateBehavior;
        private readonly IPhotoVerificationBehavior _photoVerificationBehavior;
        private readonly ITailoredOffersBehavior _tailoredOffersBehavior;
        private readonly IEventBusPublisher _eventPublisher;
        private readonly IDiagnosticsTracker _diagnosticsTracker;
        private readonly ISimpleNavigator _simpleNavigator;

        public LogoutBehavior(
            IAppUpdateBehavior appUpdateBehavior,
            IPhotoVerificationBehavior photoVerificationBehavior,
            ITailoredOffersBehavior tailoredOffersBehavior,
            IEventBusPublisher eventPublisher,
            IDiagnosticsTracker diagnosticsTracker,
            ISimpleNavigator simpleNavigator)
        {
            _appUpdateBehavior = appUpdateBehavior;
            _photoVerificationBehavior = photoVerificationBehavior;
            _tailoredOffersBehavior = tailoredOffersBehavior;
            _eventPublisher = eventPublisher;
            _diagnosticsTracker = diagnosticsTracker;
            _simpleNavigator = simpleNavigator;
        }

        public async Task Logout(bool userInitiated = true)
        {
            // Published first; SessionTeardownBackgroundBehavior listens for this event and
            // removes stored configuration, customer, session and token data.
            _eventPublisher.PublishEvent(new LogoutSuccessEvent());
            _appUpdateBehavior.ResetCheck();
            _photoVerificationBehavior.ClearPhotoVerificationStatus();
            await _tailoredOffersBehavior.ClearTailoredOffers();

            var sessionTracker = _diagnosticsTracker.GetSessionMetaDataTracker();
            // Adds the key LogoutBehavior.LogoutSuccess with value "true"; it is recorded only
            // after the offers have been cleared, so an exception in the earlier steps skips it.
            sessionTracker.AddMetaDataToSession(nameof(LogoutBehavior) + ".LogoutSuccess","true");

            // For a user-initiated logout no navigation happens here.
            if (!userInitiated)
            {
                // Navigates to LoginViewModel as root, passing InactivityTimerExpired = true
                // encoded as a dictionary.
                _simpleNavigator.NavigateToRoot<LoginViewModel>(new LoginNavigationData { InactivityTimerExpired = true }.EncodeIntoDictionary());
            }
        }
    }
}
