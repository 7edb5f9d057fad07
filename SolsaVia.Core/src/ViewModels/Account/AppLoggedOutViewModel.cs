using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace SolsaVia.Core.ViewModels.Account
{
    /// <summary>
    /// The "you have logged out" screen shown after a user-initiated logout; its only action takes
    /// the user back to the login screen as a new root.
    /// </summary>
    public class AppLoggedOutViewModel : BaseSolsaViaViewModel
    {
        public IAsyncCommand LoginCommand { get; }

        public AppLoggedOutViewModel(IAnalyticsTracker analyticsTracker) : base(analyticsTracker)
        {
            LoginCommand = new NonMvvmCrossAsyncCommand(NavigateToLogin, AsyncCommandExecution.ExecuteIfNotAlreadyExecuting);
        }

        private Task NavigateToLogin()
        {
            SimpleNavigator.NavigateToRoot<LoginViewModel>();
            return Task.CompletedTask;
        }
    }
}
