/*
 * Backs the account locked screen with two commands. Call dials the helpline number from
 * IAccountLockedResources through IConfirmationDialer. Logout waits for ILogoutBehavior to finish,
 * then makes the login screen the new navigation root. Both handlers run on the view model's
 * injected services and hold no other state.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Logout;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;

namespace SolsaVia.Core.ViewModels.Account
{
    /// <summary>
    /// Tells the user their account is locked. They can call the helpline (the number comes from
    /// IAccountLockedResources, as shown by the view) or log out, which ends any session and returns
    /// to the login screen.
    /// </summary>
    public class AccountLockedViewModel : BaseSolsaViaViewModel
    {
        private readonly ILogoutBehavior _logoutBehavior;
        private readonly IConfirmationDialer _confirmationDialer;
        private readonly IAccountLockedResources _accountLockedResources;

        public IAsyncCommand CallCommand { get; }

        public IAsyncCommand LogoutCommand { get; }

        public AccountLockedViewModel(IAnalyticsTracker analyticsTracker,
                                      ILogoutBehavior logoutBehavior,
                                      IConfirmationDialer confirmationDialer,
                                      IAccountLockedResources accountLockedResources)
            : base(analyticsTracker)
        {
            _logoutBehavior = logoutBehavior;
            _confirmationDialer = confirmationDialer;
            _accountLockedResources = accountLockedResources;

            // The two commands use different execution modes; ExecuteIfNotAlreadyExecuting on
            // logout keeps a second tap from starting another logout while one is being awaited.
            CallCommand = new NonMvvmCrossAsyncCommand(Call, AsyncCommandExecution.SingleInstance);
            LogoutCommand = new NonMvvmCrossAsyncCommand(Logout, AsyncCommandExecution.ExecuteIfNotAlreadyExecuting);
        }

        /// <summary>
        /// Dial is called synchronously, so the returned task is already complete.
        /// </summary>
        private Task Call()
        {
            _confirmationDialer.Dial(new ConfirmationDialerCallModel
            {
                PhoneNumber = _accountLockedResources.AccountLockedPhoneNumber
            });
            return Task.CompletedTask;
        }

        private async Task Logout()
        {
            // Navigation waits for the logout to finish, so the login root is set only afterwards;
            // if Logout throws, the navigation line is not reached.
            await _logoutBehavior.Logout(true);
            SimpleNavigator.NavigateToRoot<LoginViewModel>();
        }
    }
}
