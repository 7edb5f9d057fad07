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
    }
}
