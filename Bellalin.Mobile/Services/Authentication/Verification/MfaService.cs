using System.Threading.Tasks;
using Bellalin.Mobile.Services.Authentication.Verification.Models;
using Bellalin.Mobile.Services.Http;

namespace Bellalin.Mobile.Services.Authentication.Verification
{
    public class MfaService : BaseHttpService, IMfaService
    {
        public const string PreferencePath = "api/mfa/preference";
        public const string FactorPath = "api/mfa/factor";

        public MfaService(IHttpServiceClient http) : base(http)
        {
        }

        public Task<ServiceResult<MfaPreferenceAnswer>> GetPreference()
            => Http.GetAsync<MfaPreferenceAnswer>(PreferencePath);

        public Task<ServiceResult<MfaFactorAnswer>> GenerateFactor(string phoneNumber = null)
            => Http.PostAsync<MfaFactorAnswer>(FactorPath, phoneNumber == null ? (object)new { } : new { PhoneNumber = phoneNumber });

        public Task<ServiceResult<MfaFactorAnswer>> ResendFactor(string factorId)
            => Http.PostAsync<MfaFactorAnswer>(FactorPath + "/resend", new { FactorId = factorId });

        public Task<ServiceResult<MfaFactorAnswer>> VerifyFactor(string factorId, string code)
            => Http.PostAsync<MfaFactorAnswer>(FactorPath + "/verify", new { FactorId = factorId, Code = code });

        /// <summary>
        /// PUT replaces the preference, naming the factor it uses.
        /// </summary>
        public Task<ServiceResult<MfaPreferenceAnswer>> UpdatePreference(string preference, string factorId)
            => Http.PutAsync<MfaPreferenceAnswer>(PreferencePath, new { Preference = preference, FactorId = factorId });
    }
}
