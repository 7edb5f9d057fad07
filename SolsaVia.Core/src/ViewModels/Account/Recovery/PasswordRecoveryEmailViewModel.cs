/*
 * Drives the step after a successful reset request, where the user can ask for the email again for
 * the same account. The username and date of birth arrive in navigation data on initialization.
 * They are passed to an operation that is resolved by name each time sections are built. The
 * request callbacks show a progress popup, then dismiss it and map the result status to an alert,
 * except for a locked account, which navigates away. Unlike the details screen, success keeps the
 * user on this screen and only confirms with a popup.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Async;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Recovery;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Account.Recovery
{
    public class PasswordRecoveryEmailViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// Both fields are copied from navigation data in ViewIsInitializing and stay null until
        /// then. CreateElements passes them on unchanged.
        /// </summary>
        string _userName;
        string _dateOfBirth;
        readonly ILazyResolver<IElementSectionViewModelOperation<CredentialsRecoveryOperationModel>> _resolver;
        readonly IAnalyticsTracker _analyticsTracker;

        public override string Title
        {
            get { return ViewTitleStrings.ForgottenDetailsTitle; }
        }

        public PasswordRecoveryEmailViewModel(ILazyResolver<IElementSectionViewModelOperation<CredentialsRecoveryOperationModel>> resolver, IAnalyticsTracker analyticsTracker)
        {
            _resolver = resolver;
            _analyticsTracker = analyticsTracker;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            // The page state is reported from ViewIsInitializing here, whereas the details screen
            // reports it from ViewIsVisible.
            _analyticsTracker.ReportAppState(AccountTags.ResetPasswordForgottenNearlyTherePageTag);

            var navData = GetNavigationContext<CredentialsRecoveryNavigationData>();
            _userName = navData.Username;
            _dateOfBirth = navData.DateOfBirth;
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // The operation is resolved by its registration name on every call to CreateElements.
            // This view model is set as its container before sections are built from it.
            var operation = _resolver.Resolve("PasswordRecoveryEmailOperation");
            operation.ContainingViewModel = this;

            // The continue command only records the resend tap. The date of birth is passed along
            // with the username, so the operation receives both values that the previous screen
            // collected.
            return operation.CreateElementSections(new CredentialsRecoveryOperationModel
            {
                ContinueCommand = new NonMvvmCrossAsyncCommand(
                    execution: AsyncCommandExecution.ExecuteIfNotAlreadyExecuting,
                    commandExecute: TaskUtils.CompletedTaskFromAction(() => _analyticsTracker.ReportUserAction(AccountTags.ResetPasswordForgottenNearlyThereResendEmailTapped))
                ),
                DiscoveredUsername = _userName,
                DateOfBirth = _dateOfBirth,
                OnForgottenPasswordStarted = TaskUtils.CompletedTaskFromAction(() => SimplePopupPresenter.ShowProgress(CommonStrings.FirstLoadingMessage)),
                OnForgottenPasswordResult = TaskUtils.CompletedTaskFromAction<Bellalin.Mobile.Models.Authentication.ForgottenPasswordResult>(result => HandleForgottenPasswordResult(result))
            });
        }

        void HandleForgottenPasswordResult(Bellalin.Mobile.Models.Authentication.ForgottenPasswordResult result)
        {
            SimplePopupPresenter.DismissProgress(() =>
            {
                // A null result, or any status without its own case, ends in the general error
                // popup. PortcullisDetected has no separate case on this screen, so it also ends
                // there.
                switch (result?.Status)
                {
                    case Bellalin.Mobile.Models.Authentication.ForgottenPasswordStatus.Success:
                        // Success shows a confirmation alert and leaves the user on this screen.
                        DisplayPopup(AccountStrings.RequestActivationCodeSuccessMessage);
                        break;
                    case Bellalin.Mobile.Models.Authentication.ForgottenPasswordStatus.AccountLocked:
                        SimpleNavigator.NavigateToRoot<AccountLockedViewModel>();
                        break;
                    case Bellalin.Mobile.Models.Authentication.ForgottenPasswordStatus.TooManyResetRequests:
						DisplayPopup(ErrorStrings.RequestActivationCodeTooManyActivationCodeRequestsMessage);
                        break;
                    case Bellalin.Mobile.Models.Authentication.ForgottenPasswordStatus.Failed:
						DisplayPopup(ErrorStrings.RequestActivationCodeInvalidValidationDataMessage);
                        break;
                    case Bellalin.Mobile.Models.Authentication.ForgottenPasswordStatus.DeviceAccessBlocked:
						DisplayPopup(ErrorStrings.NoNetworkConnectionError);
                        break;
                    default:
						DisplayPopup(ErrorStrings.RequestActivationCodeGeneralError);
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
}
