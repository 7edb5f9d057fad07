/*
 * Shows the confirmation page after a username has been recovered and offers two ways on from it.
 * ViewIsInitializing reports the page view and reads the UsernameRecoveryDetailsNavigationData.
 * CreateElements then passes its username and two commands to the operation resolved by the key
 * "UsernameRecoveryReminderOperation". Continuing goes to the login page, navigated to as the
 * root, with the username passed along, while resetting the password goes to the password recovery
 * details page with the same username.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Services.Authentication.Discovery;
using Bellalin.Mobile.Services.Authentication.Discovery.Models;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Recovery;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Account.Recovery
{
    /// <summary>
    /// User name recovery reminder View model. 
    /// This viewmodel displays a successful message saying the username has been sent to the user for him to login using that user name.
    /// </summary>
    public class UsernameRecoveryReminderViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// Null until ViewIsInitializing runs; CreateElements and both actions read Username from
        /// it, so they depend on that call having happened first.
        /// </summary>
        private UsernameRecoveryDetailsNavigationData _usernameNavData;

        private readonly ILazyResolver<IElementSectionViewModelOperation<CredentialsRecoveryOperationModel>> _resolver;

        private readonly IAnalyticsTracker _analyticsTracker;

        public UsernameRecoveryReminderViewModel(ILazyResolver<IElementSectionViewModelOperation<CredentialsRecoveryOperationModel>> resolver, IAnalyticsTracker analyticsTracker)
        {
            _resolver = resolver;
            _analyticsTracker = analyticsTracker;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            // Reported before the navigation context is read, with no extra context data, unlike
            // the unlock pages.
            _analyticsTracker.ReportAppState(AccountTags.RecoverUsernameReminderPageTag);

            _usernameNavData = this.GetNavigationContext<UsernameRecoveryDetailsNavigationData>();
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            var resolver = _resolver.Resolve("UsernameRecoveryReminderOperation");

            // The username is handed to the model as DiscoveredUsername, and the two commands wrap
            // the private actions below, which reuse the same username.
            return resolver
                .CreateElementSections(new CredentialsRecoveryOperationModel
                {
                    DiscoveredUsername = _usernameNavData.Username,
                    ContinueCommand = new NonMvvmCrossAsyncCommand(ContinueAction),
                    ResetPasswordCommand = new NonMvvmCrossAsyncCommand(ResetPasswordAction)
                });
        }

        private Task ContinueAction()
        {
            // Tracked before navigating, so the tap is recorded even if navigation then throws.
            _analyticsTracker.ReportUserAction(AccountTags.RecoverUsernameReminderContinueTapped);

            var navigationData = new LoginNavigationData
            {
                Username = _usernameNavData.Username
            };

            // Navigates to login as the root, passing the recovered username encoded as
            // LoginNavigationData.
            SimpleNavigator.NavigateToRoot<LoginViewModel>(navigationData.EncodeIntoDictionary());

            return Task.CompletedTask;
        }

        private Task ResetPasswordAction()
        {
            _analyticsTracker.ReportUserAction(AccountTags.RecoverUsernameReminderResetPasswordTapped);

            // Navigate to the password recovery. 
            var navigationData = new CredentialsRecoveryNavigationData
            {
                Username = _usernameNavData.Username
            };

            // Sends the same recovered username, wrapped in CredentialsRecoveryNavigationData, to
            // the password recovery details page.
            SimpleNavigator.NavigateBackToOrNew<PasswordRecoveryDetailsViewModel>(navigationData.EncodeIntoDictionary());

            return Task.CompletedTask;
        }
    }
}
