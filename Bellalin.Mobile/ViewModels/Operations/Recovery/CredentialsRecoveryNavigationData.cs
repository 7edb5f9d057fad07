/*
 * Carries the username, the date of birth, and whether recovery began from an expired reset link.
 */
namespace Bellalin.Mobile.ViewModels.Operations.Recovery
{
    public class CredentialsRecoveryNavigationData
    {
        public string Username { get; set; }

        public string DateOfBirth { get; set; }

        public bool IsFromExpiredPasswordResetLink { get; set; }
    }
}
