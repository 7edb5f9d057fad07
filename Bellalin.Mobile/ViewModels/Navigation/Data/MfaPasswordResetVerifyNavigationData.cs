using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Models.Results.Errors;

namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    /// <summary>
    /// Opens the password-reset code check: where the code was sent, the reset activation code and
    /// how generating the code went.
    /// </summary>
    public class MfaPasswordResetVerifyNavigationData
    {
        public string FactorContact { get; set; }

        public string ActivationCode { get; set; }

        /// <summary>Seconds to wait before another code can be requested.</summary>
        public int QuietWindowRemaining { get; set; }

        public MfaFactorGenerationStatus Status { get; set; }

        public ErrorType Error { get; set; }
    }
}
