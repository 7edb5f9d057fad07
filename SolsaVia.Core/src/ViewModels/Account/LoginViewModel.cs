/*
 * Drives the login screen. ViewIsInitializing reads the navigation context into _context, reports
 * the page view with a session-timeout flag, and on inactivity expiry shows an alert.
 * CreateElements hands the injected login operation a model holding the prefilled credentials and
 * callbacks, so the operation calls back into this class on stage changes, success, failure and
 * MFA. MFA either opens verification or, with the feature toggle off, sends the user to the
 * app-update screen. CreateElements and both refresh actions dereference _context, so they rely on
 * ViewIsInitializing having run first.
 */
#region

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Behaviors.Authentication;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Models.Login;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Models.Verification;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using SolsaVia.Core.Commands.Authentication;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Account.Authentication;
using SolsaVia.Core.ViewModels.Account.Recovery;
using CommonStrings = SolsaVia.Core.StringResources.CommonStrings;

#endregion

namespace SolsaVia.Core.ViewModels.Account
{
    #region

    #endregion

    public class LoginViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// Keys of the string dictionary passed to MfaVerifyLoginViewModel in
        /// HandleLoginMfaRequired.
        /// </summary>
        private const string PhoneNumberNavigationDataKey          = "PhoneNumber";
        /// <summary>
        /// Analytics key whose value is 1 when the inactivity timer expired and 0 otherwise.
        /// </summary>
        private const string SessionTimeOut                        = "sessionTimeOut";
        private const string QuietWindowRemainingNavigationDataKey = "QuietWindowRemaining";

        private const string LoginOperationPasswordNavigationDataKey = "LoginOperationPassword";

        #region Fields

        /// <summary>
        /// Assigned in ViewIsInitializing; CreateElements, RefreshAction and CheckAutoRefreshAction
        /// read it.
        /// </summary>
        private LoginNavigationData _context;

        private readonly ILoginOperation                     _loginOperation;
        private readonly IOAuthAccountBehavior               _oAuthAccountBehavior;
        private readonly IAuthenticationStatusPopupDelegate  _popupDelegate;
        private readonly IAnalyticsTracker                  _analyticsTracker;
        private readonly IMfaBehavior                        _mfaBehavior;
        private readonly AppConfiguration                    _appConfiguration;
        private readonly IUserLoggedInHandler                _userLoggedInHandler;

        #endregion

        #region Constructor

        public LoginViewModel(ILoginOperation                    loginOperation,
                              IAuthenticationStatusPopupDelegate popupDelegate,
                              IOAuthAccountBehavior              oAuthAccountBehavior,
                              IAnalyticsTracker                  analyticsTracker,
                              IMfaBehavior                       mfaBehavior,
                              AppConfiguration                   appConfiguration,
                              IUserLoggedInHandler               userLoggedInHandler)
        {
            _loginOperation       = loginOperation;
            _oAuthAccountBehavior = oAuthAccountBehavior;
            _popupDelegate        = popupDelegate;
            _analyticsTracker     = analyticsTracker;
            _mfaBehavior          = mfaBehavior;
            _appConfiguration     = appConfiguration;
            _userLoggedInHandler  = userLoggedInHandler;
        }

        #endregion

        public override string Title => ViewTitleStrings.LoginTitle;

        /// <summary>
        /// Each read of the property builds a new command instance around CheckAutoRefreshAction.
        /// </summary>
        public IAsyncCommand RefreshCommand => new NonMvvmCrossAsyncCommand(CheckAutoRefreshAction);

        public IAsyncCommand DisableBiometricsCommand => new NonMvvmCrossAsyncCommand(DisableBiometricsAction);

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            _context = this.GetNavigationContext<LoginNavigationData>();

            // With an expired timer this starts as { "sessionTimeOut": 1 }; AddAnalyticsContext
            // can extend the same dictionary before it is reported.
            var analyticsData = new Dictionary<string, object> { { SessionTimeOut, _context.InactivityTimerExpired ? 1:0 } };
            AddAnalyticsContext(analyticsData);
            _analyticsTracker.ReportAppState(AccountTags.LoginPageTag, analyticsData);

            if(_context.InactivityTimerExpired)
            {
                NavigationData = null; // only want this once

                // The alert's OK runs RefreshAction, which initializes the login operation
                // unconditionally. CheckAutoRefreshAction skips initialization while the
                // timer-expired flag is set, so after a timeout the operation starts only when the
                // user dismisses this alert.
                var alertViewModel = new AlertViewModel
                {
                    Message = AccountStrings.InactivityLoggedOutMessage,
                    NeutralAction = Tuple
                        .Create(CommonStrings.Ok, (IAsyncCommand)new NonMvvmCrossAsyncCommand(RefreshAction))
                };
                SimplePopupPresenter.ShowAlert(alertViewModel);
            }
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // The operation receives this view model as its container before it builds the
            // sections.
            _loginOperation.ContainingViewModel = this;
            // The credentials come from the navigation context. On success, the logged-in handler
            // receives the operation's current password rather than the prefilled one. The stage,
            // success and failure callbacks are synchronous methods wrapped to return completed
            // tasks.
            return _loginOperation.CreateElementSections(

                new LoginOperationModel
                {
                    ElementUpdater = ElementUpdater,

                    ForgottenDetailsCommand = ForgottenDetailsAction,
                    TermsOfUseCommand = TermsOfUseAction,
                    Password = _context.Password,
                    Username = _context.Username,
                    OnLoginProcessStageChanged = TaskUtils.CompletedTaskFromAction((LoginProcessStage
                        stage) => HandleLoginStageChanged(stage)),
                    OnLoginSuccess = TaskUtils.CompletedTaskFromAction(() =>
                        _userLoggedInHandler.HandleUserLoggedIn(SimpleNavigator, SimplePopupPresenter, _loginOperation.Password, false)),
                    OnLoginFailed = TaskUtils.CompletedTaskFromAction(
                        (LoginProcessError error, AuthenticationMethod authMethod) =>
                            HandleLoginFailed(error, authMethod)),
                    OnMfaRequired = HandleLoginMfaRequired
                });
        }

        /// <summary>
        /// Called by the login operation when the credentials need a second factor.
        /// </summary>
        private async Task HandleLoginMfaRequired()
        {
            if(_appConfiguration.FeatureToggles.MfaVerificationEnabled)
            {
                var phoneNumber = string.Empty;
                // The phone number stays empty when the preference lookup returns no ResultData.
                Result<GetMfaPreferenceResult> mfaPreference = await _mfaBehavior.GetMfaPreference();
                if (mfaPreference.ResultData != null)
                    phoneNumber = mfaPreference.ResultData.FactorContactDetail;

                // All values travel as strings, so the quiet window is converted with ToString,
                // and the password entered in the operation is passed on for the verification
                // step.
                var navigationData = new Dictionary<string, string>
                    {
                        { PhoneNumberNavigationDataKey, phoneNumber},
                        { QuietWindowRemainingNavigationDataKey, _mfaBehavior.DefaultOtpQuietWindow.ToString() },
                        { LoginOperationPasswordNavigationDataKey, _loginOperation.Password}
                    }; 

                // The progress indicator is dismissed before navigating in both branches.
                await SimplePopupPresenter.DismissProgressAsync();
                SimpleNavigator.NavigateTo<MfaVerifyLoginViewModel>(navigationData);
            }
            else
            {
                await SimplePopupPresenter.DismissProgressAsync();

                // When MFA verification is toggled off, login cannot proceed here. The app-update
                // screen is shown with login-specific analytics tags encoded into its navigation
                // dictionary.
                SimpleNavigator.NavigateToRoot<AppUpdateRequiredViewModel>(
                    new AppUpdateRequiredNavigationData
                    {
                        PageTag = AccountTags.LoginAppUpdateRequiredPageTag,
                        UpdateNowButtonTag = AccountTags.LoginAppUpdateNowTapped
                    }.EncodeIntoDictionary());
            }
        }

        /// <summary>
        /// Only the two processing stages produce a user-action event, the biometric one with its
        /// own tag. Every stage, including the others, is forwarded to the popup delegate.
        /// </summary>
        private void HandleLoginStageChanged(LoginProcessStage loginProcessStage)
        {
            if (loginProcessStage == LoginProcessStage.LoginProcessing || loginProcessStage == LoginProcessStage.BiometricLoginProcessing)
            {
                _analyticsTracker.ReportUserAction(loginProcessStage == LoginProcessStage.LoginProcessing
                    ? AccountTags.LoginActionTag
                    : AccountTags.LoginBiometricsActionTag);
            }
            _popupDelegate.HandleLoginProcessStageChanged(loginProcessStage);
        }

        private void HandleLoginFailed(LoginProcessError loginProcessError, AuthenticationMethod authenticationMethod)
        {
            // Set to true only for LoginCredentialsFailed, so any other error clears a previous
            // credentials error before the popup delegate handles it.
            _loginOperation.HasCredentialsError = loginProcessError == LoginProcessError.LoginCredentialsFailed;

            _popupDelegate.HandleLoginProcessError(loginProcessError, authenticationMethod);
        }

        /// <summary>
        /// Reports the tap and opens password recovery; the task is already complete on return.
        /// </summary>
        private Task ForgottenDetailsAction(string param)
        {
            _analyticsTracker.ReportUserAction(AccountTags.LoginForgottenDetailsActionTag);
            SimpleNavigator.NavigateTo<PasswordRecoveryDetailsViewModel>();
            return Task.CompletedTask;
        }

        private Task TermsOfUseAction()
        {
            _analyticsTracker.ReportUserAction(AccountTags.LoginTermsOfUseActionTag);
            SimpleNavigator.NavigateTo<Terms.UpfrontTermsOfUseViewModel>();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Passes the MFA password-reset flag from the navigation context into the operation's
        /// initialization.
        /// </summary>
        private async Task RefreshAction() => await _loginOperation.Initialize(_context.MfaPasswordReset);

        /// <summary>
        /// Backs RefreshCommand. After an inactivity timeout it does nothing, leaving
        /// initialization to the alert's OK action.
        /// </summary>
        private async Task CheckAutoRefreshAction()
        {
            if(!_context.InactivityTimerExpired)
                await _loginOperation.Initialize(_context.MfaPasswordReset);
        }

        private async Task DisableBiometricsAction()
        {
            await _oAuthAccountBehavior.DisableBiometrics(true);
        }
    }
}
