namespace Bellalin.Mobile.Behaviors.Authentication.Recovery
{
    /// <summary>
    /// What a password-reset / pre-activation e-mail link carries.
    /// </summary>
    public class PasswordRecoveryUrlResult
    {
        public string ActivationCode { get; set; }

        public string AuthenticationToken { get; set; }

        public bool AccessTokenExpired { get; set; }

        public bool MfaRequired { get; set; }
    }
}
