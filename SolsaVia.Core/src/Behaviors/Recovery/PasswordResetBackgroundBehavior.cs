/*
 * Handles password reset links that open the app and routes the user to the right screen. Each
 * WebUrlInvokedEvent URL is parsed by the password recovery behavior. When it yields both an
 * activation code and an authentication token, the user is sent to MFA verification, an
 * update-required screen, or the reset screen. Links without both values are opened externally
 * only when their path is the reset path. The onDetach callback is never stored, so this behavior
 * stays connected for every URL event.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.Recovery;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Models.Results.Errors;
using Bellalin.Mobile.Models.Verification;
using Bellalin.Mobile.Services.Authentication.Login;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Account;
using SolsaVia.Core.ViewModels.Account.Recovery;

namespace SolsaVia.Core.Behaviors.Recovery
{
    public class PasswordResetBackgroundBehavior : IBackgroundBehavior
    {
        /// <summary>
        /// This is compared with Uri.LocalPath, which excludes the query string, so a reset link
        /// that carries parameters still matches.
        /// </summary>
        private const string PasswordResetPath = "/access/preactivation.do";
        private readonly IOAuthLoginService _loginService;
        private readonly IPasswordRecoveryEventBehavior _passwordRecoveryEventBehavior;
        private readonly ISimpleNavigator _simpleNavigator;
        private readonly IWebNavigator _webNavigator;
        private readonly IMfaBehavior _mfaBehavior;
        private readonly AppConfiguration _appConfiguration;

        public PasswordResetBackgroundBehavior(IOAuthLoginService loginService, IPasswordRecoveryEventBehavior passwordRecoveryEventBehavior,
            ISimpleNavigator simpleNavigator, IWebNavigator webNavigator, IMfaBehavior mfaBehavior, AppConfiguration appConfiguration)
        {
            _loginService = loginService;
            _passwordRecoveryEventBehavior = passwordRecoveryEventBehavior;
            _simpleNavigator = simpleNavigator;
            _webNavigator = webNavigator;
            _mfaBehavior = mfaBehavior;
            _appConfiguration = appConfiguration;
        }

        public void AttachToBus(IEventBus eventBus, Action<IBackgroundBehavior> onDetach)
        {
            eventBus.ConnectAsyncSequence<WebUrlInvokedEvent>(HandleUrlEvent);
        }

        private async Task HandleUrlEvent(WebUrlInvokedEvent urlEvent)
        {
            var result = _passwordRecoveryEventBehavior.ProcessUrlEvent(urlEvent.Url);

            // Both values are required. With only one of them, the link is handled like any other
            // URL in the else branch.
            if (result.ActivationCode.IsNotNullOrEmpty() && result.AuthenticationToken.IsNotNullOrEmpty())
            {
                // An expired token with MFA required goes straight to verification marked Expired.
                // No factor is generated and the token is not stored. An expired token without MFA
                // falls through to the branches below.
                if (result.AccessTokenExpired && result.MfaRequired)
                {
                    _simpleNavigator.NavigateTo<MfaPasswordResetVerifyViewModel>(new MfaPasswordResetVerifyNavigationData
                    {
                        FactorContact = string.Empty,
                        ActivationCode = result.ActivationCode,
                        QuietWindowRemaining = _mfaBehavior.DefaultOtpQuietWindow,
                        Status = MfaFactorGenerationStatus.Success,
                        Error = ErrorType.Expired
                    }.EncodeIntoDictionary());
                }
                else
                {
                    // The token is stored before any factor is generated, which lets the MFA call
                    // below use it.
                    _loginService.StoreAuthorizationHeader(result.AuthenticationToken);

                    if (result.MfaRequired)
                    {
                        // With MFA required but the toggle off, the user is sent to the
                        // update-required screen instead of verification.
                        if (_appConfiguration.FeatureToggles.MfaVerificationEnabled)
                        {
                            // These defaults are sent when the factor call returns null or returns
                            // neither data nor an error.
                            var factorContact = string.Empty;
                            var quietWindowRemaining = _mfaBehavior.DefaultOtpQuietWindow;
                            var status = MfaFactorGenerationStatus.Success;
                            var error = ErrorType.None;

                            // The conditional access operators below let a null factor result keep
                            // the defaults.
                            var generateFactor = await _mfaBehavior.GenerateFactor();

                            // Returned data takes priority, and the error is examined only when
                            // there is no data.
                            if (generateFactor?.ResultData != null)
                            {
                                factorContact = generateFactor.ResultData.FactorContactDetail;
                                quietWindowRemaining = generateFactor.ResultData.GenerateOtpQuietWindowRemaining;
                                status = generateFactor.ResultData.Status;
                            }
                            else if (generateFactor?.Error != null)
                            {
                                // There are three mappings. ConnectionError becomes Connection,
                                // ServerError becomes InvalidImplementation, and any other error
                                // type becomes InvalidResult.
                                error = generateFactor.Error switch
                                {
                                    ConnectionError _ => ErrorType.Connection,
                                    ServerError _ => ErrorType.InvalidImplementation,
                                    _ => ErrorType.InvalidResult
                                };
                            }

                            // The verification screen is opened whether or not factor generation
                            // succeeded. The error field tells it which case applies.
                            _simpleNavigator.NavigateTo<MfaPasswordResetVerifyViewModel>(new MfaPasswordResetVerifyNavigationData
                            {
                                FactorContact = factorContact,
                                ActivationCode = result.ActivationCode,
                                QuietWindowRemaining = quietWindowRemaining,
                                Status = status,
                                Error = error
                            }.EncodeIntoDictionary());
                        }
                        else
                        {
                            _simpleNavigator.NavigateToRoot<AppUpdateRequiredViewModel>(new AppUpdateRequiredNavigationData
                            {
                                PageTag = AccountTags.PasswordResetAppUpdateRequiredPageTag,
                                UpdateNowButtonTag = AccountTags.PasswordResetAppUpdateNowTapped
                            }.EncodeIntoDictionary());
                        }
                    }
                    else
                    {
                        // Without MFA, the activation code alone is passed to the reset screen.
                        _simpleNavigator.NavigateToRoot<PasswordRecoveryResetViewModel>(new PasswordRecoveryNavigationData
                        {
                            ActivationCode = result.ActivationCode
                        }.EncodeIntoDictionary());
                    }
                }
            }
            else
            {
                // Only the path is checked, so a link to any host with the reset path is opened
                // outside the app, while any other link is ignored.
                var url = new Uri(urlEvent.Url);

                if (url.LocalPath == PasswordResetPath)
                {
                    _webNavigator.OpenAppUrlExternally(urlEvent.Url);
                }
            }
        }
    }
}
