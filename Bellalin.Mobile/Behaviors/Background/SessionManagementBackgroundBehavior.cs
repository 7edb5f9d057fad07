using System;
using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Configuration;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Behaviors.Logout;
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Behaviors.Background
{
    /// <summary>
    /// Logs the user out after a period without activity. The signed-in session starts
    /// when the customer is retrieved after login; every view the user opens counts as activity
    /// and restarts the countdown; logging out stops it. When the countdown runs out the session
    /// ends through ILogoutBehavior.Logout(false), which returns the app to the login screen with
    /// the "logged out for inactivity" message. The countdown runs on the device's clock
    /// (TimeProvider, the platform's when registered).
    /// </summary>
    public class SessionManagementBackgroundBehavior : IBackgroundBehavior
    {
        private readonly SessionConfiguration _sessionConfiguration;
        private readonly ILogoutBehavior _logoutBehavior;
        private readonly TimeProvider _timeProvider;
        private readonly object _lock = new object();
        private ITimer _inactivityTimer;
        private bool _sessionActive;

        public SessionManagementBackgroundBehavior(SessionConfiguration sessionConfiguration,
                                                   ILogoutBehavior logoutBehavior,
                                                   TimeProvider timeProvider = null)
        {
            _sessionConfiguration = sessionConfiguration;
            _logoutBehavior = logoutBehavior;
            _timeProvider = timeProvider ?? TimeProvider.System;
        }

        public void AttachToBus(IEventBus eventBus, Action<IBackgroundBehavior> onDetach)
        {
            eventBus.Connect<CustomerRetrievalSuccessEvent>(_ => StartSession());
            eventBus.Connect<ViewLifeCycleEvent>(_ => RestartCountdown());
            eventBus.Connect<LogoutSuccessEvent>(_ => StopSession());
        }

        private TimeSpan InactivityTimeout => TimeSpan.FromSeconds(_sessionConfiguration.InactivityTimeoutSeconds);

        private void StartSession()
        {
            lock (_lock)
            {
                _sessionActive = true;
                RestartCountdownLocked();
            }
        }

        private void RestartCountdown()
        {
            lock (_lock)
            {
                if (_sessionActive)
                {
                    RestartCountdownLocked();
                }
            }
        }

        private void RestartCountdownLocked()
        {
            _inactivityTimer?.Dispose();
            // A timeout of zero or less turns the automatic logout off.
            _inactivityTimer = InactivityTimeout > TimeSpan.Zero
                ? _timeProvider.CreateTimer(_ => OnInactivityTimeout(), null, InactivityTimeout, Timeout.InfiniteTimeSpan)
                : null;
        }

        private void StopSession()
        {
            lock (_lock)
            {
                _sessionActive = false;
                _inactivityTimer?.Dispose();
                _inactivityTimer = null;
            }
        }

        private void OnInactivityTimeout()
        {
            lock (_lock)
            {
                if (!_sessionActive)
                {
                    return;
                }

                _sessionActive = false;
                _inactivityTimer?.Dispose();
                _inactivityTimer = null;
            }

            Task.Run(async () =>
            {
                try
                {
                    await _logoutBehavior.Logout(false);
                }
                catch (Exception ex)
                {
                    Logger.Log("Automatic logout failed.", ex);
                }
            });
        }
    }
}
