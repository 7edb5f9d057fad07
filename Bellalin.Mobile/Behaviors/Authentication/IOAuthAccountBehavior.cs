using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Models.Login;
using Bellalin.Mobile.Models.Results;

namespace Bellalin.Mobile.Behaviors.Authentication
{
    /// <summary>
    /// The user's sign-in: password, one-time code, the signed-in session (kept in the session
    /// store, published on the bus) and its end.
    /// </summary>
    public interface IOAuthAccountBehavior
    {
        /// <summary>
        /// Stores the refresh token behind the device's biometric lock for fingerprint login.
        /// </summary>
        Task EnableBiometrics(string refreshToken);

        /// <summary>
        /// Removes the biometric login token; userDecision records that the user chose this.
        /// </summary>
        Task DisableBiometrics(bool userDecision);

        /// <summary>
        /// The sign-in waiting for its one-time code; null when none waits.
        /// </summary>
        PendingLoginVerification PendingVerification { get; }

        /// <summary>
        /// Username and password. Signed in: the tokens are kept. A second step needed:
        /// PendingVerification is set and MfaRequired returned.
        /// </summary>
        Task<LoginAttemptResult> Login(string username, string password);

        /// <summary>
        /// Fingerprint login: a new session from the refresh token kept behind the biometric lock.
        /// A token the server no longer takes turns fingerprint login off
        /// (InvalidFingerprintCredentials).
        /// </summary>
        Task<LoginAttemptResult> LoginWithBiometrics();

        /// <summary>
        /// The one-time code of the pending sign-in.
        /// </summary>
        Task<LoginAttemptResult> VerifyLoginCode(string code);

        /// <summary>
        /// A new code for the pending sign-in.
        /// </summary>
        Task<Result<GenerateFactorResult>> ResendLoginCode();

        /// <summary>
        /// After the tokens: the customer's details (LoginProcessError.None when retrieved).
        /// </summary>
        Task<LoginProcessError> DownloadCustomerDetails();

        /// <summary>
        /// Ends the session on the server and forgets its tokens; a session that fingerprint login
        /// continues stays open on the server.
        /// </summary>
        Task Logout();
    }
}
