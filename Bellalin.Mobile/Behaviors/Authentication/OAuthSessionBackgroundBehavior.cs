/*
 * Links the account's logout to the event bus: each LogoutSuccessEvent runs
 * IOAuthAccountBehavior.Logout as an async handler. Any exception Logout throws is logged and
 * swallowed here, so a failed teardown does not fail the handler.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Behaviors.Authentication
{
    /// <summary>
    /// On LogoutSuccessEvent: ends the session on the server and forgets its tokens.
    /// </summary>
    public class OAuthSessionBackgroundBehavior : IBackgroundBehavior
    {
        private readonly IOAuthAccountBehavior _accountBehavior;

        public OAuthSessionBackgroundBehavior(IOAuthAccountBehavior accountBehavior)
        {
            _accountBehavior = accountBehavior ?? throw new ArgumentNullException(nameof(accountBehavior));
        }

        public void AttachToBus(IEventBus eventBus, Action<IBackgroundBehavior> onDetach)
        {
            eventBus.ConnectAsyncSequence<LogoutSuccessEvent>(OnLogoutSuccess);
        }

        private async Task OnLogoutSuccess(LogoutSuccessEvent logoutSuccessEvent)
        {
            try
            {
                // Logout already logs a failed server sign-out. This catch covers what it lets
                // through, such as an exception from clearing the session store.
                await _accountBehavior.Logout();
            }
            catch (Exception e)
            {
                Logger.Log("Ending the session failed", e);
            }
        }
    }
}
