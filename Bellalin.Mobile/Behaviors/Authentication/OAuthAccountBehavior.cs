/*
 * Runs the sign-in flow: a password login or a fingerprint refresh, an optional one-time-code step
 * held in PendingVerification between calls, then storing the tokens in the session store and the
 * device repositories, and later the logout. Login and LoginWithBiometrics clear any earlier
 * pending verification. Login may set a new one, and VerifyLoginCode and ResendLoginCode work only
 * on it. Failures of the three sign-in methods, except a rejected code, go through Failed, which
 * publishes a LoginProcessErrorEvent before returning. ToLoginProcessError turns service errors
 * into the LoginProcessError values the screens know.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics.Session;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Behaviors.Customer;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Biometrics;
using Bellalin.Mobile.Models.Login;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Models.Results.Errors;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.Services;
using Bellalin.Mobile.Services.Authentication.Login;
using Bellalin.Mobile.Services.Authentication.Login.Models;
using Bellalin.Mobile.Services.Http;

namespace Bellalin.Mobile.Behaviors.Authentication
{
    public class OAuthAccountBehavior : IOAuthAccountBehavior
    {
        // The key the session teardown removes at logout (SolsaVia.Core's SessionTeardownBackgroundBehavior).
        public const string PartyIdSessionKey = "userMDM";

        private readonly IOAuthLoginService _loginService;
        private readonly ISessionStore _sessionStore;
        private readonly IEventBusPublisher _eventPublisher;
        private readonly IBasicRepository<RefreshToken> _refreshTokenRepository;
        private readonly ISessionDataStore _sessionDataStore;
        private readonly ICustomerRetrievalBehavior _customerRetrievalBehavior;
        private readonly IBasicRepository<AppUser> _appUserRepository;
        private readonly IBasicRepository<UserDecisions> _userDecisionsRepository;
        /// <summary>
        /// Guards _pendingVerification, which is read and replaced from whatever pool thread an
        /// await resumed on, because every await here uses ConfigureAwait(false).
        /// </summary>
        private readonly object _lock = new object();
        private PendingLoginVerification _pendingVerification;

        /// <summary>
        /// The first four dependencies are required. The repositories and the session data store
        /// are optional, and each step that needs a missing one is skipped: device id and app user,
        /// stored refresh token, party id, or the biometrics decision.
        /// </summary>
        public OAuthAccountBehavior(IOAuthLoginService loginService,
                                    ISessionStore sessionStore,
                                    IEventBusPublisher eventPublisher,
                                    ICustomerRetrievalBehavior customerRetrievalBehavior,
                                    IBasicRepository<RefreshToken> refreshTokenRepository = null,
                                    ISessionDataStore sessionDataStore = null,
                                    IBasicRepository<AppUser> appUserRepository = null,
                                    IBasicRepository<UserDecisions> userDecisionsRepository = null)
        {
            _loginService = loginService ?? throw new ArgumentNullException(nameof(loginService));
            _sessionStore = sessionStore ?? throw new ArgumentNullException(nameof(sessionStore));
            _eventPublisher = eventPublisher ?? throw new ArgumentNullException(nameof(eventPublisher));
            _refreshTokenRepository = refreshTokenRepository;
            _sessionDataStore = sessionDataStore;
            _customerRetrievalBehavior = customerRetrievalBehavior ?? throw new ArgumentNullException(nameof(customerRetrievalBehavior));
            _appUserRepository = appUserRepository;
            _userDecisionsRepository = userDecisionsRepository;
        }

        public PendingLoginVerification PendingVerification
        {
            get
            {
                lock (_lock)
                {
                    return _pendingVerification;
                }
            }
            private set
            {
                lock (_lock)
                {
                    _pendingVerification = value;
                }
            }
        }

        /// <summary>
        /// An empty token throws before anything changes. Otherwise the login service's
        /// BiometricRefreshToken, which LoginWithBiometrics and Logout both read, is set, and then
        /// Accepted is recorded.
        /// </summary>
        public async Task EnableBiometrics(string refreshToken)
        {
            if (string.IsNullOrEmpty(refreshToken))
                throw new ArgumentException("A refresh token is needed", nameof(refreshToken));
            _loginService.BiometricRefreshToken = refreshToken;
            await RecordBiometricsDecision(BiometricsLoginPreference.Accepted).ConfigureAwait(false);
        }

        /// <summary>
        /// The token is always dropped, but only a user's own choice is recorded as Declined. The
        /// automatic call from LoginWithBiometrics passes false, so the recorded preference stays
        /// as it was.
        /// </summary>
        public async Task DisableBiometrics(bool userDecision)
        {
            _loginService.BiometricRefreshToken = null;
            if (userDecision)
                await RecordBiometricsDecision(BiometricsLoginPreference.Declined).ConfigureAwait(false);
        }

        public async Task<LoginAttemptResult> LoginWithBiometrics()
        {
            var refreshToken = _loginService.BiometricRefreshToken;
            // With no stored token, this fails as FingerprintsNotEnabled without calling the
            // server.
            if (string.IsNullOrEmpty(refreshToken))
                return Failed(LoginProcessError.FingerprintsNotEnabled);

            // Clearing the pending code step stops a later VerifyLoginCode from completing an
            // older password attempt.
            PendingVerification = null;
            var answer = await _loginService.RefreshToken(refreshToken).ConfigureAwait(false);
            // An AuthenticationError means the server refused the stored token, so it is dropped
            // and the next attempt reports FingerprintsNotEnabled. Other errors, such as a
            // timeout, keep the token so the user can try again.
            if (answer.Error is AuthenticationError)
            {
                await DisableBiometrics(false).ConfigureAwait(false);
                return Failed(LoginProcessError.InvalidFingerprintCredentials, answer.Error.Message);
            }
            if (answer.Error != null)
                return Failed(ToLoginProcessError(answer.Error), answer.Error.Message);

            var result = await SignedIn(answer.ResultData).ConfigureAwait(false);
            // The newly issued refresh token replaces the stored one only when SignedIn succeeded.
            // It then equals the session's refresh token, which makes Logout skip the server
            // sign-out.
            if (result.Error == LoginProcessError.None)
                _loginService.BiometricRefreshToken = answer.ResultData.RefreshToken;
            return result;
        }

        public async Task<LoginAttemptResult> Login(string username, string password)
        {
            // A whitespace-only username or an empty password fails locally with no server call.
            // The username is trimmed before use, but the password is sent exactly as typed.
            if (string.IsNullOrWhiteSpace(username) || string.IsNullOrEmpty(password))
                return Failed(LoginProcessError.InvalidCredentials);

            PendingVerification = null;
            // GetDeviceId is awaited first and gives null when no app user repository was
            // supplied.
            var answer = await _loginService.RequestToken(username.Trim(), password, await GetDeviceId().ConfigureAwait(false)).ConfigureAwait(false);
            if (answer.Error != null)
                return Failed(ToLoginProcessError(answer.Error), answer.Error.Message);

            var tokens = answer.ResultData;
            // Null tokens with no error fall through to SignedIn, which reports ServerError.
            if (tokens != null && tokens.IsVerificationRequired)
            {
                PendingVerification = new PendingLoginVerification
                {
                    Username = username.Trim(),
                    VerificationToken = tokens.VerificationToken,
                    FactorContactDetail = tokens.FactorContactDetail,
                    CodeSentAt = DateTime.UtcNow
                };
                // Error stays None here and no error event is published; IsSignedIn is false only
                // because MfaRequired is set.
                return new LoginAttemptResult { MfaRequired = true, FactorContactDetail = tokens.FactorContactDetail };
            }
            return await SignedIn(tokens).ConfigureAwait(false);
        }

        public async Task<LoginAttemptResult> VerifyLoginCode(string code)
        {
            // Read once, so the rest of the method works on this pending sign-in even if another
            // call replaces the property meanwhile.
            var pending = PendingVerification;
            // With nothing pending, for example after Logout or after a fatal code error, the
            // result is TokenExpired.
            if (pending == null)
                return Failed(LoginProcessError.TokenExpired);

            var answer = await _loginService.VerifyLoginCode(pending.VerificationToken, code?.Trim()).ConfigureAwait(false);
            if (answer.Error != null)
            {
                var apiError = answer.Error as IApiError;
                // "InvalidCode" or any HTTP 400 counts as a wrong code. The pending sign-in is
                // kept, no event is published, and RemainingAttempts comes from the body's field,
                // null when the body or field is absent. Because this test comes first, a 400
                // carrying one of the codes below also lands here.
                if (apiError?.Code == "InvalidCode" || apiError?.StatusCode == 400)
                {
                    // The same code request stays open for another try.
                    return new LoginAttemptResult
                    {
                        Error = LoginProcessError.InvalidCredentials,
                        CodeRejected = true,
                        RemainingAttempts = apiError.Body?.Value<int?>("RemainingAttempts"),
                        Message = answer.Error.Message
                    };
                }
                // These codes end the pending sign-in, so the user must start again with the
                // password.
                if (apiError?.Code == "CodeExpired" || apiError?.Code == "TooManyAttempts" || apiError?.Code == "InvalidVerificationToken")
                {
                    PendingVerification = null;
                    return Failed(LoginProcessError.TokenExpired, answer.Error.Message);
                }
                // Other failures, such as no network, keep the pending sign-in so the same code
                // can be sent again.
                return Failed(ToLoginProcessError(answer.Error), answer.Error.Message);
            }

            // Cleared before the tokens are stored, so the verification token is not reused even
            // if storing fails.
            PendingVerification = null;
            return await SignedIn(answer.ResultData).ConfigureAwait(false);
        }

        public async Task<Result<GenerateFactorResult>> ResendLoginCode()
        {
            var pending = PendingVerification;
            // This answer carries Failed plus an AuthenticationError, and no event is published
            // for it.
            if (pending == null)
                return new Result<GenerateFactorResult>(new GenerateFactorResult { Status = MfaFactorGenerationStatus.Failed },
                    new AuthenticationError("No sign-in waits for a code."));

            var answer = await _loginService.ResendLoginCode(pending.VerificationToken).ConfigureAwait(false);
            if (answer.Error != null)
            {
                // "ResendTooSoon" comes back as QuietWindowActive with no error. The wait is taken
                // from "RetryAfterSeconds" in the body: 30 there gives
                // GenerateOtpQuietWindowRemaining 30, and a missing value gives 0.
                if (answer.Error is IApiError apiError && apiError.Code == "ResendTooSoon")
                {
                    return new Result<GenerateFactorResult>(new GenerateFactorResult
                    {
                        Status = MfaFactorGenerationStatus.QuietWindowActive,
                        FactorContactDetail = pending.FactorContactDetail,
                        GenerateOtpQuietWindowRemaining = apiError.Body?.Value<int?>("RetryAfterSeconds") ?? 0
                    });
                }
                return new Result<GenerateFactorResult>(new GenerateFactorResult { Status = MfaFactorGenerationStatus.Failed }, answer.Error);
            }

            // The pending object is changed in place, so later calls see the new send time. A
            // server answer without a contact detail keeps the old one.
            pending.CodeSentAt = DateTime.UtcNow;
            pending.FactorContactDetail = answer.ResultData?.FactorContactDetail ?? pending.FactorContactDetail;
            return new Result<GenerateFactorResult>(new GenerateFactorResult
            {
                Status = MfaFactorGenerationStatus.Success,
                FactorContactDetail = pending.FactorContactDetail
            });
        }

        public async Task<LoginProcessError> DownloadCustomerDetails()
        {
            var result = await _customerRetrievalBehavior.RetrieveCustomer().ConfigureAwait(false);
            // Success needs both no error and a customer. A null customer with no error is
            // reported as ServerError.
            if (result.Error == null && result.ResultData != null)
                return LoginProcessError.None;
            var error = result.Error == null ? LoginProcessError.ServerError : ToLoginProcessError(result.Error);
            // This publishes the event directly, the same way Failed does, but returns only the
            // error value.
            _eventPublisher.PublishEvent(new LoginProcessErrorEvent { Error = error });
            return error;
        }

        public async Task Logout()
        {
            PendingVerification = null;
            // Fingerprint login continues this session from its refresh token: it is only
            // forgotten here, not ended on the server.
            var keptForBiometrics = _loginService.BiometricRefreshToken != null
                                    && _loginService.BiometricRefreshToken == _sessionStore.RefreshToken;
            // Nothing is sent to the server when no one is signed in. A server sign-out failure,
            // whether returned or thrown, is only logged.
            if (_sessionStore.IsSignedIn && !keptForBiometrics)
            {
                try
                {
                    var result = await _loginService.SignOut().ConfigureAwait(false);
                    if (!result.IsSuccess)
                        Logger.Log("Sign-out on the server failed: " + result.Error);
                }
                catch (Exception e)
                {
                    Logger.Log("Sign-out on the server failed", e);
                }
            }
            // Runs whatever the server answered, so the local tokens are always forgotten.
            _sessionStore.Clear();
        }

        private async Task<LoginAttemptResult> SignedIn(OAuthTokenResult tokens)
        {
            // Any failure here goes through Failed, so even a successful code step can end in a
            // published ServerError.
            if (tokens == null || !tokens.IsAuthenticated)
                return Failed(LoginProcessError.ServerError, "The sign-in answer had no tokens.");

            // The session store is filled first. If a later repository write throws, the exception
            // propagates while the tokens are already stored.
            _sessionStore.Store(new AuthenticationTokens
            {
                AccessToken = tokens.AccessToken,
                RefreshToken = tokens.RefreshToken,
                TokenType = tokens.TokenType,
                ExpiresIn = tokens.ExpiresIn,
                Username = tokens.Username,
                PartyId = tokens.PartyId
            });
            if (_refreshTokenRepository != null && !string.IsNullOrEmpty(tokens.RefreshToken))
                await _refreshTokenRepository.Update(new RefreshToken { Token = tokens.RefreshToken }).ConfigureAwait(false);
            // The party id goes under PartyIdSessionKey so the session teardown can find it again.
            if (_sessionDataStore != null && !string.IsNullOrEmpty(tokens.PartyId))
                _sessionDataStore.AddData(PartyIdSessionKey, tokens.PartyId);
            await RecordAppUser(tokens.Username).ConfigureAwait(false);
            return new LoginAttemptResult { Error = LoginProcessError.None };
        }

        /// <summary>
        /// The device's id, made once and kept with the app user (the server lists the devices an
        /// account signed in on).
        /// </summary>
        private async Task<string> GetDeviceId()
        {
            if (_appUserRepository == null)
                return null;
            var appUser = await _appUserRepository.Get<AppUser>().ConfigureAwait(false);
            // A stored id is reused. Otherwise a new GUID in "N" format (32 hex digits, no
            // hyphens) is saved, so every later login sends the same id.
            if (!string.IsNullOrEmpty(appUser?.DeviceId))
                return appUser.DeviceId;
            appUser = appUser ?? new AppUser();
            appUser.DeviceId = Guid.NewGuid().ToString("N");
            await _appUserRepository.Update(appUser).ConfigureAwait(false);
            return appUser.DeviceId;
        }

        /// <summary>
        /// The user who signed in on this device: the next start offers the login screen to them.
        /// </summary>
        private async Task RecordAppUser(string username)
        {
            if (_appUserRepository == null || string.IsNullOrEmpty(username))
                return;
            var appUser = await _appUserRepository.Get<AppUser>().ConfigureAwait(false) ?? new AppUser();
            appUser.Username = username;
            // A missing device id is created here too, in the same format, so a record written at
            // sign-in has one even if GetDeviceId never ran.
            if (string.IsNullOrEmpty(appUser.DeviceId))
                appUser.DeviceId = Guid.NewGuid().ToString("N");
            await _appUserRepository.Update(appUser).ConfigureAwait(false);
        }

        private async Task RecordBiometricsDecision(BiometricsLoginPreference preference)
        {
            if (_userDecisionsRepository == null)
                return;
            // Read, change, write, so the other decisions in the record are kept.
            var decisions = await _userDecisionsRepository.Get<UserDecisions>().ConfigureAwait(false) ?? new UserDecisions();
            decisions.BiometricsLoginPreference = preference;
            await _userDecisionsRepository.Update(decisions).ConfigureAwait(false);
        }

        private LoginAttemptResult Failed(LoginProcessError error, string message = null)
        {
            // The event is published before the result returns, for every failure that passes
            // through here.
            _eventPublisher.PublishEvent(new LoginProcessErrorEvent { Error = error });
            return LoginAttemptResult.Failed(error, message);
        }

        /// <summary>
        /// The login error the screens know for a failed call.
        /// </summary>
        public static LoginProcessError ToLoginProcessError(Error error)
        {
            // A null error means None. Timeouts and lost connections are recognised by type before
            // any API code is looked at.
            switch (error)
            {
                case null:
                    return LoginProcessError.None;
                case ApiTimeoutError _:
                    return LoginProcessError.TimedOut;
                case ConnectionError _:
                    return LoginProcessError.NoNetworkConnection;
            }
            var apiError = error as IApiError;
            // A non-API error gives a null code, which matches no case. For example, an API error
            // with Code "AccountLocked" maps to UserLockedDueToWrongPasswordEntries.
            switch (apiError?.Code)
            {
                case "InvalidCredentials":
                    return LoginProcessError.InvalidCredentials;
                case "AccountLocked":
                    return LoginProcessError.UserLockedDueToWrongPasswordEntries;
                case "TokenExpired":
                case "InvalidRefreshToken":
                case "CodeExpired":
                case "TooManyAttempts":
                case "InvalidVerificationToken":
                    return LoginProcessError.TokenExpired;
                case "InvalidToken":
                case "MissingToken":
                    return LoginProcessError.InvalidToken;
            }
            // Reached only when no code matched. Server and maintenance errors become ServerError,
            // and anything else becomes UnknownError.
            if (error is ServerError || error is ServerUnderMaintenanceError)
                return LoginProcessError.ServerError;
            return LoginProcessError.UnknownError;
        }
    }
}
