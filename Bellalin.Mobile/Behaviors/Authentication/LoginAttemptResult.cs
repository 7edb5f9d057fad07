using Bellalin.Mobile.Models.Login;

namespace Bellalin.Mobile.Behaviors.Authentication
{
    /// <summary>
    /// How a sign-in step ended: signed in (Error None, no verification needed), a one-time code is
    /// needed (MfaRequired), or an error. CodeRejected: the typed code was wrong but the sign-in
    /// still waits for a right one (RemainingAttempts left).
    /// </summary>
    public class LoginAttemptResult
    {
        public LoginProcessError Error { get; set; }

        public bool MfaRequired { get; set; }

        public string FactorContactDetail { get; set; }

        public bool CodeRejected { get; set; }

        public int? RemainingAttempts { get; set; }

        /// <summary>
        /// The server's own message for the error, when it gave one.
        /// </summary>
        public string Message { get; set; }

        public bool IsSignedIn => Error == LoginProcessError.None && !MfaRequired;

        public static LoginAttemptResult Failed(LoginProcessError error, string message = null)
            => new LoginAttemptResult { Error = error, Message = message };
    }
}
