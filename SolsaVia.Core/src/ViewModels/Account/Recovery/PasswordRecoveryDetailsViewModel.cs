/*
 * Drives the first forgotten-password screen. The injected details operation builds the form
 * sections, and this view model supplies the callbacks that operation invokes around the request.
 * Navigation data read on initialization sets the displayed username, and later navigation updates
 * can replace it. When the request starts, a progress popup is shown. When the result arrives, the
 * popup is dismissed and the status decides the next step: the email screen, a locked or
 * Portcullis screen, or an alert. The operation object is shared state, because it holds the
 * entered username and date of birth that are read back on success.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Authentication;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Recovery;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Account.Recovery
{
    public class PasswordRecoveryDetailsViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// Set in ViewIsInitializing and replaced in NavigationDataChanged. It is null until the
        /// first of these runs.
        /// </summary>
        CredentialsRecoveryNavigationData _credentialsNavData;
        readonly IPasswordRecoveryDetailsOperation _passwordRecoveryDetailsOperation;        
        readonly IAnalyticsTracker _analyticsTracker;

        /// <summary>
        /// Dereferences the stored navigation data without a null check, so it is only valid after
        /// ViewIsInitializing has run.
        /// </summary>
        public bool IsFromExpiredPasswordResetLink
        {
            get { return _credentialsNavData.IsFromExpiredPasswordResetLink; }
        }

        public override string Title
        {
            get { return ViewTitleStrings.ForgottenDetailsTitle; }
        }

        public PasswordRecoveryDetailsViewModel(IPasswordRecoveryDetailsOperation passwordRecoveryDetailsOperation, IAnalyticsTracker analyticsTracker)
        {
            _passwordRecoveryDetailsOperation = passwordRecoveryDetailsOperation;            
            _analyticsTracker = analyticsTracker;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            _credentialsNavData = GetNavigationContext<CredentialsRecoveryNavigationData>();
            _passwordRecoveryDetailsOperation.DisplayUsername = _credentialsNavData.Username;
            _passwordRecoveryDetailsOperation.ContainingViewModel = this;
        }

        public override void ViewIsVisible()
        {
            base.ViewIsVisible();

            _analyticsTracker.ReportAppState(AccountTags.ResetPasswordDetailPageTag);
        }

        public override void NavigationDataChanged()
        {
            base.NavigationDataChanged();
            _credentialsNavData = GetNavigationContext<CredentialsRecoveryNavigationData>();
            // A blank or whitespace-only username in the new navigation data keeps the earlier
            // displayed username instead of clearing it.
            if (_credentialsNavData.Username.IsNotNullOrWhitespace())
            {
                _passwordRecoveryDetailsOperation.DisplayUsername = _credentialsNavData.Username;
            }
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // The continue command here only reports analytics, and this view model makes no
            // recovery request itself. It reacts only through the two OnForgottenPassword
            // callbacks. The null-conditional on the navigation data gives a null
            // DiscoveredUsername if sections are built before initialization.
            return _passwordRecoveryDetailsOperation.CreateElementSections(new CredentialsRecoveryOperationModel
            {
                ContinueCommand = new NonMvvmCrossAsyncCommand(
                    execution: AsyncCommandExecution.ExecuteIfNotAlreadyExecuting,
                    commandExecute: TaskUtils.CompletedTaskFromAction(() => _analyticsTracker.ReportUserAction(AccountTags.ResetPasswordDetailContinueTapped))
                ),
                ElementUpdater = ElementUpdater,
                ForgottenUsernameCommand = new NonMvvmCrossAsyncCommand(
                   execution: AsyncCommandExecution.ExecuteIfNotAlreadyExecuting,
					commandExecute: TaskUtils.CompletedTaskFromAction(() => {
						_analyticsTracker.ReportUserAction(AccountTags.ResetPasswordDetailRecoverUsernameTapped);
						SimpleNavigator.NavigateTo<UsernameRecoveryDetailsViewModel>();
					})
                ),
                DiscoveredUsername = _credentialsNavData?.Username,
                OnForgottenPasswordStarted = TaskUtils.CompletedTaskFromAction(() => SimplePopupPresenter.ShowProgress(CommonStrings.FirstLoadingMessage)),
                OnForgottenPasswordResult = TaskUtils.CompletedTaskFromAction<ForgottenPasswordResult>(HandleForgottenPasswordResult)
            });
        }

        /// <summary>
        /// The status handling is passed to DismissProgress as its callback, which pairs it with
        /// the progress popup shown by OnForgottenPasswordStarted. A null result gives a null
        /// status, matches no case, and ends in the general error alert.
        /// </summary>
        void HandleForgottenPasswordResult(ForgottenPasswordResult result)
        {
            SimplePopupPresenter.DismissProgress(() =>
            {
                switch (result?.Status)
                {
                    case ForgottenPasswordStatus.Success:
                        // Username and date of birth are read from the operation, meaning the
                        // values the user entered, not from the navigation data. They are encoded
                        // into a dictionary for the email screen, and they are captured here
                        // before ClearInputs is called.
                        SimpleNavigator.NavigateTo<PasswordRecoveryEmailViewModel>(new CredentialsRecoveryNavigationData
                        {
                            Username = _passwordRecoveryDetailsOperation.Username,
                            DateOfBirth = _passwordRecoveryDetailsOperation.DateOfBirth
                        }.EncodeIntoDictionary());
                        _passwordRecoveryDetailsOperation.ClearInputs();
                        break;
                    case ForgottenPasswordStatus.AccountLocked:
                        // A locked account uses NavigateToRoot, while the success and Portcullis
                        // outcomes use NavigateTo.
                        SimpleNavigator.NavigateToRoot<AccountLockedViewModel>();
                        break;
                    case ForgottenPasswordStatus.TooManyResetRequests:
						DisplayError(ErrorStrings.RequestActivationCodeTooManyActivationCodeRequestsMessage);
                        break;
                    case ForgottenPasswordStatus.Failed:
                        DisplayError(ErrorStrings.RequestActivationCodeInvalidValidationDataMessage);
                        break;
                    case ForgottenPasswordStatus.DeviceAccessBlocked:
						// A blocked device is reported to the user with the no-network message.
						DisplayError(ErrorStrings.NoNetworkConnectionError);
                        break;
                    case ForgottenPasswordStatus.PortcullisDetected:
                        // Only this outcome records an extra analytics state before navigating.
                        _analyticsTracker.ReportAppState(AccountTags.ResetPasswordDetailPortcullisDetected);
                        SimpleNavigator.NavigateTo<PortcullisDetectedDetailViewModel>();
                        break;
                    default:
						DisplayError(ErrorStrings.RequestActivationCodeGeneralError);
                        break;
                }
            });
        }

        /// <summary>
        /// Shows a one-button alert. The OK action carries a null command, so dismissing it
        /// triggers nothing further from this view model.
        /// </summary>
        void DisplayError(string error)
        {
            SimplePopupPresenter.ShowAlert(new AlertViewModel
            {
                Message = error,
                NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, null)
            });
        }
    }
}
