/*
 * Builds the code verification screen that follows a password login needing a second factor, by
 * resolving an operation and handing it a model full of callbacks. The phone number and quiet
 * window from the login screen's navigation data go into that model, and the password is read
 * again when login completes. Stage changes and errors from the operation go straight to the popup
 * delegate. On success the logged-in handler runs at once, or, if trusting the device failed, only
 * after the user dismisses an alert. Help and expired-token commands navigate to the help screen
 * or back to login.
 */
#region

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Models.Login;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Account.Authentication;
using Bellalin.Mobile.Presentation.Elements;
using CommonStrings = SolsaVia.Core.StringResources.CommonStrings;

#endregion

namespace SolsaVia.Core.ViewModels.Account
{
    /// <summary>
    /// Code verification screen after a password login that needs a second factor; it expects the
    /// phone number, quiet window and password in its navigation data.
    /// </summary>
    public class MfaVerifyLoginViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// These keys must match those written by LoginViewModel.HandleLoginMfaRequired.
        /// </summary>
        private const string PhoneNumberNavigationDataKey = "PhoneNumber";
        private const string QuietWindowRemainingNavigationDataKey = "QuietWindowRemaining";
        private const string LoginOperationPasswordNavigationDataKey = "LoginOperationPassword";
        /// <summary>
        /// Analytics key under which the submit action records whether the user chose to trust this
        /// device.
        /// </summary>
        private const string TrustedDeviceAnalyticsDataItem = "trusted-device";

        /// <summary>
        /// Only resolved inside CreateElements, by the name "MfaVerifyLoginOperation", so a fresh
        /// resolve happens each time sections are built.
        /// </summary>
        private readonly ILazyResolver<IElementSectionViewModelOperation<MfaVerifyLoginOperationModel>> _mfaVerifyLoginOperationResolver;
        private readonly IAnalyticsTracker _analyticsTracker;
        /// <summary>
        /// Gets every stage change and error from the operation, and is also called directly from
        /// the trust-device alert's OK action.
        /// </summary>
        private readonly IAuthenticationStatusPopupDelegate _loginPopupDelegate;
        private readonly IUserLoggedInHandler _userLoggedInHandler;
        private readonly IMfaHelpNavigationDataFactory _helpNavigationDataFactory;
        private readonly IMfaResources _mfaResources;

        public override string Title => ViewTitleStrings.LoginTitle;

        public MfaVerifyLoginViewModel(
            ILazyResolver<IElementSectionViewModelOperation<MfaVerifyLoginOperationModel>>    mfaVerifyLoginOperationResolver,
            IAnalyticsTracker                analyticsTracker,
            IAuthenticationStatusPopupDelegate loginPopupDelegate,
            IUserLoggedInHandler userLoggedInHandler,
            IMfaHelpNavigationDataFactory helpNavigationDataFactory,
            IMfaResources mfaResources)
        {
            _mfaVerifyLoginOperationResolver = mfaVerifyLoginOperationResolver;
            _analyticsTracker           = analyticsTracker;
            _loginPopupDelegate         = loginPopupDelegate;
            _userLoggedInHandler        = userLoggedInHandler;
            _helpNavigationDataFactory = helpNavigationDataFactory;
            _mfaResources               = mfaResources;
        }

        /// <summary>
        /// Only page state is reported here; the navigation data is read later, in CreateElements
        /// and HandleUserLoggedIn.
        /// </summary>
        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            _analyticsTracker.ReportAppState(MfaTags.MfaLoginCodeVerificationPageTag);
        }

        /// <summary>
        /// If trusting the device failed, login is already done but the user sees an alert first;
        /// on OK, the login continues.
        /// </summary>
        private Task HandleLoginSuccess(bool trustDeviceFailed)
        {
            // On failure the alert method is passed to DismissProgress as a callback instead of
            // being shown directly, so login continuation waits on the alert.
            if (trustDeviceFailed)
                SimplePopupPresenter.DismissProgress(ShowTrustDeviceFailedAlert);
            else
               HandleUserLoggedIn();
            // The returned task is already complete; the presenter and handler calls above are not
            // awaited.
            return Task.CompletedTask;
        }

        private void ShowTrustDeviceFailedAlert()
        {
            // The alert has only a neutral OK action, so the login cannot continue until the user
            // taps it.
            SimplePopupPresenter.ShowAlert(new AlertViewModel()
            {
                Title = _mfaResources.TechnicalIssue,
                Message = _mfaResources.TrustDeviceAtLoginErrorMessage,
                NeutralAction = Tuple.Create(CommonStrings.Ok, (IAsyncCommand)new NonMvvmCrossAsyncCommand(() =>
                {
                    // Setting the processing stage again shows progress while the logged-in
                    // handler runs after the alert.
                    _loginPopupDelegate.HandleLoginProcessStageChanged(LoginProcessStage.LoginProcessing);
                    // Same call as the no-failure path, so the user ends up logged in either way.
                    HandleUserLoggedIn();
                    return Task.CompletedTask;
                }))
            });
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // The operation is resolved by name each time the sections are created.
            var operation = _mfaVerifyLoginOperationResolver.Resolve("MfaVerifyLoginOperation");
            operation.ContainingViewModel = this;
            // int.Parse throws on text that is not an integer, so the quiet window must arrive as,
            // for example, "30", which becomes 30. The submit and request-new-code callbacks only
            // report analytics; an expired login token sends the user back to an existing login
            // screen or a new one.
            return operation.CreateElementSections(

                new MfaVerifyLoginOperationModel
                {
                    ElementUpdater = ElementUpdater,

                    SimplePopupPresenter = SimplePopupPresenter,

                    SubmitCallbackAction = HandleSubmitCallbackAction,
                    RequestNewCodeCallbackAction = TaskUtils.CompletedTaskFromAction(() => _analyticsTracker.ReportUserAction(MfaTags.MfaLoginCodeVerificationRequestNewCodeTappedAction)),
                    LoginTokenExpiredCommand = new NonMvvmCrossAsyncCommand(TaskUtils.CompletedTaskFromAction(() => SimpleNavigator.NavigateBackToOrNew<LoginViewModel>())),
                    NeedHelpCommand = new NonMvvmCrossAsyncCommand<string>(HandleNeedHelpCommand),
                    PhoneNumber = NavigationData[PhoneNumberNavigationDataKey],
                    QuietWindowRemaining = int.Parse(NavigationData[QuietWindowRemainingNavigationDataKey]),

                    OnLoginProcessStageChanged = TaskUtils.CompletedTaskFromAction((LoginProcessStage
                        stage) => _loginPopupDelegate.HandleLoginProcessStageChanged(stage)),
                    OnLoginSuccess = TaskUtils.CompletedTaskFromAction((bool trustDeviceFailed) => HandleLoginSuccess(trustDeviceFailed)),
                    OnLoginFailed = TaskUtils.CompletedTaskFromAction((LoginProcessError error, AuthenticationMethod authMethod)
                        => _loginPopupDelegate.HandleLoginProcessError(error, authMethod)),
                });
        }

        /// <summary>
        /// Reports analytics only and does no verification itself; for example, true becomes "True"
        /// and then "true".
        /// </summary>
        private Task HandleSubmitCallbackAction(bool trustDevice)
        {
            // The trust choice is reported as the lowercase text "true" or "false".
            var analyticsData = new Dictionary<string, object>{{TrustedDeviceAnalyticsDataItem, trustDevice.ToString().ToLower()}};
            _analyticsTracker.ReportUserAction(MfaTags.MfaLoginCodeVerifySubmitAction, analyticsData);
            return Task.CompletedTask;
        }

        private Task HandleNeedHelpCommand(string param)
        {
            _analyticsTracker.ReportUserAction(MfaTags.MfaLoginCodeVerificationNeedHelpTappedAction);
            // The help data is built for the no-device login journey and then encoded into a
            // dictionary, the form the help screen is navigated with.
            var mfaData = _helpNavigationDataFactory.CreateHelpNavigationData(
                MfaJourneyType.LoginCodeVerificationNoDevice);

            var data = mfaData.EncodeIntoDictionary();
            SimpleNavigator.NavigateTo<MfaHelpViewModel>(data);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Reads the password from navigation data on each call, so the entry written by the login
        /// screen must still be present when login completes, including after the trust-device
        /// alert.
        /// </summary>
        private void HandleUserLoggedIn()
        {
            // The last argument is true here and false from the plain login screen.
            _userLoggedInHandler.HandleUserLoggedIn(SimpleNavigator, SimplePopupPresenter, NavigationData[LoginOperationPasswordNavigationDataKey], true);
        }
    }
}
