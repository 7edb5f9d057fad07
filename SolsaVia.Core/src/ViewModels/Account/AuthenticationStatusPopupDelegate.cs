/*
 * Turns login progress and failure signals into popups and navigation. Each stage change shows a
 * progress dialog with text for that stage. An error first dismisses that progress dialog; then,
 * in the dismissal callback, it picks an alert, a navigation or nothing, based on the error kind
 * and the authentication method. Alerts are built through shared helpers whose button commands
 * close the alert before running any follow-up action.
 */
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Models.Login;
using System;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using SolsaVia.Core.StringResources;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.ViewModels.Account.Recovery;
using SolsaVia.Core.ViewModels.ContactUs;
using System.Diagnostics.CodeAnalysis;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace SolsaVia.Core.ViewModels.Account
{
    public class AuthenticationStatusPopupDelegate : IAuthenticationStatusPopupDelegate
    {
        private readonly ISimpleNavigator _navigator;
        private readonly ISimplePopupPresenter _popupPresenter;
        private readonly IMfaResources _mfaResources;

        public AuthenticationStatusPopupDelegate(ISimpleNavigator navigator, ISimplePopupPresenter simplePopupPresenter, IMfaResources mfaResources) {
            _navigator = navigator;
            _popupPresenter = simplePopupPresenter;
            _mfaResources = mfaResources;
        }

        /// <summary>
        /// Every branch runs inside the DismissProgress callback, so the alert or navigation
        /// happens only after the progress dialog shown by HandleLoginProcessStageChanged has been
        /// dismissed.
        /// </summary>
        public void HandleLoginProcessError(LoginProcessError loginProcessError, AuthenticationMethod authenticationMethod)
        {
            _popupPresenter.DismissProgress(() => {
                // OfflineOperationRequired produces no alert and no navigation, although the
                // progress dialog is still dismissed.
                if (loginProcessError != LoginProcessError.OfflineOperationRequired)
                {
                    switch (loginProcessError)
                    {
                        case LoginProcessError.InvalidCredentials:
                            // Invalid credentials from a fingerprint gesture response stay silent;
                            // every other authentication method gets the invalid-credentials
                            // alert.
                            if (authenticationMethod != AuthenticationMethod.FingerprintGestureResponse)
                                ShowAlert(ErrorStrings.InvalidCredentialsError);
                            break;
                        case LoginProcessError.InvalidFingerprintCredentials:
                            ShowAlert(ErrorStrings.BiometricsOutOfDate);
                            break;
                        case LoginProcessError.FingerprintsNotEnabled:
                            ShowAlert(ErrorStrings.BiometricsDisabled);
                            break;
                        case LoginProcessError.NoNetworkConnection:
                            ShowAlert(ErrorStrings.NoNetworkConnectionError);
                            break;
                        case LoginProcessError.ServerError:
                        case LoginProcessError.TimedOut:
                        case LoginProcessError.UnknownError:
                        case LoginProcessError.FailedToRefreshJwt:
                        case LoginProcessError.TpPsDataValidationFailure:
                            // A fingerprint gesture response gets the request-and-submit-code
                            // message under the technical-issue title; any other method gets the
                            // generic unknown-error text with no title.
                            if (authenticationMethod == AuthenticationMethod.FingerprintGestureResponse)
                                ShowAlert(_mfaResources.RequestAndSubmitCode, _mfaResources.TechnicalIssue);
                            else
                                ShowAlert(ErrorStrings.UnknownError);
                            break;
                        case LoginProcessError.UserLocked:
                        case LoginProcessError.UserLockedDueToWrongPasswordEntries:
                            // Both lock reasons lead to the password reset prompt through
                            // NavigateToRoot instead of an alert.
                            _navigator.NavigateToRoot<AccountLockedPasswordResetPromptViewModel>();
                            break;
                        case LoginProcessError.PasswordExpired:
                            ShowChangePasswordAlert();
                            break;
                        case LoginProcessError.PortcullisPossibleBlocking:
                            _navigator.NavigateTo<PortcullisDetectedDetailViewModel>();
                            break;
                        case LoginProcessError.TokenExpired:
                            // Tapping OK closes the alert and then returns to an existing
                            // LoginViewModel or opens a new one.
                            ShowAlert(_mfaResources.MfaLoginTokenExpired, null, () => _navigator.NavigateBackToOrNew<LoginViewModel>());
                            break;
                        case LoginProcessError.InvalidToken:
                            if (authenticationMethod == AuthenticationMethod.FingerprintGestureResponse)
                                ShowAlert(_mfaResources.RequestAndSubmitCode, _mfaResources.TechnicalIssue);
                            else
                                ShowAlert(ErrorStrings.SystemDownError);
                            break;
                        case LoginProcessError.UserNotFound:
                            // Only FingerprintLogin gets the unknown-user text. For example,
                            // UserNotFound from a password login or from a fingerprint gesture
                            // response shows the invalid-credentials text.
                            var alertMessage = authenticationMethod == AuthenticationMethod.FingerprintLogin ?
                                ErrorStrings.UnknownUser :
                                ErrorStrings.InvalidCredentialsError;
                            ShowAlert(alertMessage);
                            break;
                        default:
                            // Any error kind not listed above shows the system-down text.
                            ShowAlert(ErrorStrings.SystemDownError);
                            break;
                    }
                }
            });
        }

        /// <summary>
        /// Stages not listed leave any current dialog unchanged; within this class, progress is
        /// dismissed only by HandleLoginProcessError.
        /// </summary>
        public void HandleLoginProcessStageChanged(LoginProcessStage loginProcessStage)
        {
            switch (loginProcessStage) {
                case LoginProcessStage.StartingLogin:
                case LoginProcessStage.RefreshingAccessToken:
                case LoginProcessStage.LoggingIn:
                    _popupPresenter.ShowProgress(AccountStrings.ProgressDialogLogin);
                    break;
                case LoginProcessStage.SubmittingMfaResponse:
                    _popupPresenter.ShowProgress(_mfaResources.SubmittingCode);
                    break;
                case LoginProcessStage.DownloadingCustomerDetails:
                    _popupPresenter.ShowProgress(AccountStrings.ProgressDialogCustomerRetrieval);
                    break;
            }
        }

        /// <summary>
        /// Builds a one-button alert whose title may be null; its OK command closes the alert and
        /// then runs preDismissAction, if one is given.
        /// </summary>
        void ShowAlert(string message, string title = null, Action preDismissAction = null) => _popupPresenter.ShowAlert(new AlertViewModel
        {
            Title = title,
            Message = message,
            NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, GetPopupActionCommand(preDismissAction))
        });
                                

        /// <summary>
        /// Cancel only closes the alert; Reset closes it and then opens
        /// PasswordRecoveryDetailsViewModel.
        /// </summary>
        void ShowChangePasswordAlert() => _popupPresenter.ShowAlert(new AlertViewModel
        {
            Title = ErrorStrings.PasswordExpiredTitle,
            Message = ErrorStrings.PasswordExpiredMessage,
            NegativeAction = new Tuple<string, IAsyncCommand>(CommonStrings.Cancel, GetPopupActionCommand()),
            PositiveAction = new Tuple<string, IAsyncCommand>(CommonStrings.Reset, GetPopupActionCommand(() => _navigator.NavigateTo<PasswordRecoveryDetailsViewModel>()))
        });

        /// <summary>
        /// DismissAlert is called first and the optional action second; with a null action the
        /// command only dismisses. The returned task is already complete.
        /// </summary>
        IAsyncCommand GetPopupActionCommand(Action preDismissAction = null) => new NonMvvmCrossAsyncCommand(() =>
        {
            _popupPresenter.DismissAlert();
            preDismissAction?.Invoke();
            return System.Threading.Tasks.Task.CompletedTask;
        });
    }
}
