/*
 * Drives the final step of password recovery, where the user sets a new password using an
 * activation code delivered in navigation data. ViewIsInitializing stores that navigation data.
 * CreateElements then hands the code and the update callbacks to the injected reset operation.
 * When the update result arrives, the progress popup is dismissed. The status then either returns
 * to login with the new password, sends a locked account to its prompt, or shows an alert.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Recovery;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Account.Recovery
{
    public class PasswordRecoveryResetViewModel : BaseSolsaViaElementBasedViewModel
    {
        readonly IPasswordRecoveryResetOperation _resetOperation;
        readonly IAnalyticsTracker _analyticsTracker;

        /// <summary>
        /// Assigned in ViewIsInitializing. CreateElements and the success branch read it without
        /// null checks, so both depend on initialization having run first.
        /// </summary>
        PasswordRecoveryNavigationData _navData;

        public override string Title
        {
            get { return ViewTitleStrings.ForgottenDetailsTitle; }
        }

        public PasswordRecoveryResetViewModel(IPasswordRecoveryResetOperation resetOperation, IAnalyticsTracker analyticsTracker)
        {
            _resetOperation = resetOperation;
            _analyticsTracker = analyticsTracker;
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // The back reference is set on each call, just before the sections are requested.
            _resetOperation.ContainingViewModel = this;
            // ActivationCode comes from the stored navigation data. The continue command only
            // records the reset tap, and the outcome reaches this class through
            // OnUpdatePasswordStarted and OnUpdatePasswordResult.
            return _resetOperation.CreateElementSections(new CredentialsRecoveryOperationModel
            {
                ElementUpdater = ElementUpdater,
                ActivationCode = _navData.ActivationCode,
                ContinueCommand = new NonMvvmCrossAsyncCommand(
					execution: AsyncCommandExecution.ExecuteIfNotAlreadyExecuting,
					commandExecute: TaskUtils.CompletedTaskFromAction(() => _analyticsTracker.ReportUserAction(AccountTags.ResetPasswordResetTapped))
                ),
                OnUpdatePasswordStarted = TaskUtils.CompletedTaskFromAction(() => SimplePopupPresenter.ShowProgress(CommonStrings.FirstLoadingMessage)),
                OnUpdatePasswordResult = TaskUtils.CompletedTaskFromAction<Bellalin.Mobile.Models.Authentication.UpdatePasswordResult>(result => HandleUpdatePasswordResult(result))
            });
        }

        public override void ViewIsInitializing()
        {
            // Reports the page state, then captures the activation code and the MfaPasswordReset
            // flag for later use.
            _analyticsTracker.ReportAppState(AccountTags.ResetPasswordPageTag);
            _navData = GetNavigationContext<PasswordRecoveryNavigationData>();
        }

        /// <summary>
        /// Public entry point that resets the stack to login. It goes to the same destination as a
        /// successful update but passes no navigation data.
        /// </summary>
        public void NavigateToLogin()
        {            
            SimpleNavigator.NavigateToRoot<LoginViewModel>();
        }

        void HandleUpdatePasswordResult(Bellalin.Mobile.Models.Authentication.UpdatePasswordResult result)
        {
            SimplePopupPresenter.DismissProgress(() =>
            {
                switch (result?.Status)
                {
                    case Bellalin.Mobile.Models.Authentication.UpdatePasswordStatus.Success:
                        // The password just entered is read back from the reset operation. It is
                        // passed to login with the MfaPasswordReset flag from the incoming
                        // navigation data, and NavigateToRoot is used for this step.
                        SimpleNavigator.NavigateToRoot<LoginViewModel>(new LoginNavigationData
                        {
                            Password = _resetOperation.Password,
                            MfaPasswordReset = _navData.MfaPasswordReset
                        }.EncodeIntoDictionary());
                        break;
                    // Failure and Unauthorised produce different messages: one for an invalid
                    // password and one for an unauthorized request.
                    case Bellalin.Mobile.Models.Authentication.UpdatePasswordStatus.Failure:
                        DisplayPopup(ErrorStrings.ResetPasswordInvalidPasswordErrorMessage);
                        break;
                    case Bellalin.Mobile.Models.Authentication.UpdatePasswordStatus.Unauthorised:
                        DisplayPopup(ErrorStrings.ResetPasswordUnauthorizedErrorMessage);
                        break;
                    case Bellalin.Mobile.Models.Authentication.UpdatePasswordStatus.AccountLocked:
                        // A locked account goes to a prompt specific to password reset, not the
                        // AccountLockedViewModel used by the request screens.
                        SimpleNavigator.NavigateToRoot<AccountLockedPasswordResetPromptViewModel>();
                        break;
                    case Bellalin.Mobile.Models.Authentication.UpdatePasswordStatus.DeviceAccessBlocked:
                        DisplayPopup(ErrorStrings.NoNetworkConnectionError);
                        break;
                    default:
                        DisplayPopup(ErrorStrings.GenericError);
                        break;
                }
            });
        }

        void DisplayPopup(string message)
        {
            SimplePopupPresenter.ShowAlert(new AlertViewModel
            {
                Message = message,
                NeutralAction = new System.Tuple<string, IAsyncCommand>(CommonStrings.Ok, null)
            });
        }
    }

    /// <summary>
    /// Navigation payload for the reset screen. It holds the activation code and the
    /// MfaPasswordReset flag, and that flag is forwarded to login on success.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class PasswordRecoveryNavigationData
    {
        public string ActivationCode { get; set; }
        public bool MfaPasswordReset { get; set; }
    }
}
