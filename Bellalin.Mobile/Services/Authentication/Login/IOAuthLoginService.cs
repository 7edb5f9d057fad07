using System.Threading.Tasks;
using Bellalin.Mobile.Models.Biometrics;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Services.Authentication.Login.Models;

namespace Bellalin.Mobile.Services.Authentication.Login
{
    /// <summary>
    /// The insurer's sign-in API (api/auth/...). The token calls only ask; keeping the tokens of a
    /// successful sign-in (ISessionStore) is the caller's decision.
    /// </summary>
    public interface IOAuthLoginService
    {
        /// <summary>
        /// Keeps the token that authorises later calls to the insurer's servers.
        /// </summary>
        void StoreAuthorizationHeader(string authenticationToken);

        BiometricStatus GetBiometricStatus();

        /// <summary>
        /// Username and password: tokens, or VerificationRequired (a code was sent). deviceId (may be
        /// null) records the device the account signed in on.
        /// </summary>
        Task<ServiceResult<OAuthTokenResult>> RequestToken(string username, string password, string deviceId = null);

        /// <summary>
        /// The one-time code of a sign-in that needs it: tokens.
        /// </summary>
        Task<ServiceResult<OAuthTokenResult>> VerifyLoginCode(string verificationToken, string code);

        /// <summary>
        /// Sends a new one-time code for a waiting sign-in (refused within the quiet window).
        /// </summary>
        Task<ServiceResult<OAuthTokenResult>> ResendLoginCode(string verificationToken);

        /// <summary>
        /// A new session for a refresh token (the fingerprint login's): tokens, the old pair no
        /// longer works.
        /// </summary>
        Task<ServiceResult<OAuthTokenResult>> RefreshToken(string refreshToken);

        /// <summary>
        /// Ends the session on the server (its tokens stop working).
        /// </summary>
        Task<Result> SignOut();

        /// <summary>
        /// The refresh token kept behind the device's biometric lock for fingerprint login; null when
        /// none is kept. It follows the session while that session is the one it started.
        /// </summary>
        string BiometricRefreshToken { get; set; }
    }
}
