namespace Bellalin.Mobile.Behaviors.Authentication.Recovery
{
    public interface IPasswordRecoveryEventBehavior
    {
        /// <summary>
        /// Reads the activation code and token from an e-mail link; both are empty for a link that
        /// is not a password reset.
        /// </summary>
        PasswordRecoveryUrlResult ProcessUrlEvent(string url);
    }
}
