using System.Threading.Tasks;
using Bellalin.Mobile.Models.Results;

namespace Bellalin.Mobile.Behaviors.Authentication.Verification
{
    public interface IMfaBehavior
    {
        /// <summary>
        /// Seconds to wait before another one-time code may be requested, when the server gives none.
        /// </summary>
        int DefaultOtpQuietWindow { get; }

        Task<Result<GetMfaPreferenceResult>> GetMfaPreference();

        /// <summary>
        /// Sends a one-time code to the user's registered phone.
        /// </summary>
        Task<Result<GenerateFactorResult>> GenerateFactor();
    }
}
