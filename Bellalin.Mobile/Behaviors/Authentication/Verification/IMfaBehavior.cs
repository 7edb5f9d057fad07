using System.Threading.Tasks;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Models.Verification;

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

        /// <summary>
        /// Signed in: sends a one-time code to phoneNumber (null: the registered number) to turn
        /// two-step verification on, change its number or turn it off.
        /// </summary>
        Task<Result<GenerateFactorResult>> GenerateFactor(string phoneNumber);

        /// <summary>A new code for the last one sent (QuietWindowActive within the quiet window).</summary>
        Task<Result<GenerateFactorResult>> ResendFactor();

        /// <summary>Checks the code typed for the last code sent (an ApiRequestError/ApiAuthenticationError when wrong).</summary>
        Task<Result> VerifyFactor(string code);

        /// <summary>Turns two-step verification on (with the verified factor's number) or off.</summary>
        Task<Result<GetMfaPreferenceResult>> UpdateMfaPreference(MfaPreference preference);
    }
}
