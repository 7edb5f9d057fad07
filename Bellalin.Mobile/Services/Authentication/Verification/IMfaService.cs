using System.Threading.Tasks;
using Bellalin.Mobile.Services.Authentication.Verification.Models;

namespace Bellalin.Mobile.Services.Authentication.Verification
{
    /// <summary>
    /// The signed-in user's two-step verification settings (api/mfa/...).
    /// </summary>
    public interface IMfaService
    {
        Task<ServiceResult<MfaPreferenceAnswer>> GetPreference();

        /// <summary>
        /// Sends a code to phoneNumber, or to the registered number when null.
        /// </summary>
        Task<ServiceResult<MfaFactorAnswer>> GenerateFactor(string phoneNumber = null);

        /// <summary>A new code for the factor (refused within the quiet window: ResendTooSoon).</summary>
        Task<ServiceResult<MfaFactorAnswer>> ResendFactor(string factorId);

        Task<ServiceResult<MfaFactorAnswer>> VerifyFactor(string factorId, string code);

        /// <summary>"Active" (the verified factor's number) or "Skipped"; a verified factor is needed
        /// to turn it on, change the number or turn it off.</summary>
        Task<ServiceResult<MfaPreferenceAnswer>> UpdatePreference(string preference, string factorId);
    }
}
