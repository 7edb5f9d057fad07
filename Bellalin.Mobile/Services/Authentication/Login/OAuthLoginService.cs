using System;
using System.Net.Http;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Biometrics;
using Bellalin.Mobile.Components.Data.Secure;
using Bellalin.Mobile.Models.Biometrics;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Services.Authentication.Login.Models;
using Bellalin.Mobile.Services.Http;

namespace Bellalin.Mobile.Services.Authentication.Login
{
    public class OAuthLoginService : BaseHttpService, IOAuthLoginService
    {
        public const string TokenPath = "api/auth/token";
        public const string VerifyPath = "api/auth/verify";
        public const string ResendPath = "api/auth/verify/resend";
        public const string SignOutPath = "api/auth/signout";

        // The secure storage item of the fingerprint login's refresh token (the user teardown
        // deletes it when this device is removed).
        public const string BiometricRefreshTokenItemName = "OAuthLoginServiceRefreshToken";

        private readonly ISessionStore _sessionStore;
        private readonly IBiometricsBehavior _biometricsBehavior;
        private readonly ISecureStorage _secureStorage;
        /// <summary>
        /// The only copy of the token when no secure storage is given. With storage it is still
        /// written, but the getter reads storage instead.
        /// </summary>
        private string _biometricRefreshToken;
        /// <summary>
        /// The session's last known refresh token. OnSessionChanged compares it with the
        /// fingerprint token to tell whether that token was the session's own.
        /// </summary>
        private string _sessionRefreshToken;

        public OAuthLoginService(IHttpServiceClient http, ISessionStore sessionStore, IBiometricsBehavior biometricsBehavior = null,
                                 ISecureStorage secureStorage = null)
            : base(http)
        {
            _sessionStore = sessionStore ?? throw new ArgumentNullException(nameof(sessionStore));
            _biometricsBehavior = biometricsBehavior;
            _secureStorage = secureStorage;
            // Seeded before subscribing, so the first SessionChanged has a previous token to
            // compare against.
            _sessionRefreshToken = sessionStore.RefreshToken;
            sessionStore.SessionChanged += OnSessionChanged;
        }

        public string BiometricRefreshToken
        {
            // Read from the secure storage each time: the user teardown deletes it there.
            get => _secureStorage == null ? _biometricRefreshToken : _secureStorage.Get(BiometricRefreshTokenItemName);
            set
            {
                _biometricRefreshToken = value;
                if (_secureStorage == null)
                    return;
                // Null or empty deletes the item rather than storing an empty value.
                if (string.IsNullOrEmpty(value))
                    _secureStorage.Delete(BiometricRefreshTokenItemName);
                else
                    _secureStorage.Set(BiometricRefreshTokenItemName, value);
            }
        }

        public void StoreAuthorizationHeader(string authenticationToken)
        {
            // The token is required. It is stored as a Bearer access token with no refresh token.
            if (string.IsNullOrEmpty(authenticationToken))
                throw new ArgumentException("A token is needed", nameof(authenticationToken));
            _sessionStore.Store(new AuthenticationTokens { AccessToken = authenticationToken, TokenType = "Bearer" });
        }

        public BiometricStatus GetBiometricStatus()
        {
            // Without a biometrics behaviour, or with biometrics unavailable, the status is
            // Unavailable whatever token is stored.
            if (_biometricsBehavior == null || !_biometricsBehavior.IsBiometricsAvailable)
                return BiometricStatus.Unavailable;
            return string.IsNullOrEmpty(BiometricRefreshToken) ? BiometricStatus.SetToAva : BiometricStatus.Enabled;
        }

        public Task<ServiceResult<OAuthTokenResult>> RequestToken(string username, string password, string deviceId = null)
            => Http.SendAsync<OAuthTokenResult>(HttpMethod.Post, TokenPath,
                new { Username = username, Password = password, DeviceId = deviceId, DeviceName = deviceId == null ? null : "Android device" }, false);

        public Task<ServiceResult<OAuthTokenResult>> VerifyLoginCode(string verificationToken, string code)
            => Http.SendAsync<OAuthTokenResult>(HttpMethod.Post, VerifyPath, new { VerificationToken = verificationToken, Code = code }, false);

        public Task<ServiceResult<OAuthTokenResult>> ResendLoginCode(string verificationToken)
            => Http.SendAsync<OAuthTokenResult>(HttpMethod.Post, ResendPath, new { VerificationToken = verificationToken }, false);

        public Task<ServiceResult<OAuthTokenResult>> RefreshToken(string refreshToken)
            => Http.SendAsync<OAuthTokenResult>(HttpMethod.Post, HttpServiceClient.RefreshPath, new { RefreshToken = refreshToken }, false);

        public async Task<Result> SignOut()
        {
            // Nobody signed in means nothing to tell the server, and success is returned. The
            // local session is not cleared here.
            if (!_sessionStore.IsSignedIn)
                return new Result();
            var answer = await Http.PostAsync<object>(SignOutPath, null).ConfigureAwait(false);
            return new Result(answer.Error);
        }

        /// <summary>
        /// A refreshed session replaces the refresh token it was given: the fingerprint login keeps
        /// the new one when it held the old.
        /// </summary>
        private void OnSessionChanged(object sender, EventArgs e)
        {
            var current = _sessionStore.RefreshToken;
            // Both tokens must be non-null. A Clear (current null) and the first store after
            // sign-out leave the fingerprint token alone. Example: fingerprint held r1 and the
            // session refreshed r1 to r2, so the fingerprint token becomes r2.
            if (current != null && _sessionRefreshToken != null && BiometricRefreshToken == _sessionRefreshToken)
                BiometricRefreshToken = current;
            _sessionRefreshToken = current;
        }
    }
}
