/*
 * Holds the values the login screen reads from its navigation context: the inactivity-expiry flag,
 * prefilled credentials and the MFA password-reset flag.
 */
#region

using System.Diagnostics.CodeAnalysis;

#endregion

namespace SolsaVia.Core.ViewModels.Account
{
    [ExcludeFromCodeCoverage]
    public sealed class LoginNavigationData
    {
        public bool InactivityTimerExpired { get; set; }

        public string Password { get; set; }

        public string Username { get; set; }

        public bool MfaPasswordReset { get; set; }
    }
}
