using Newtonsoft.Json;

namespace Bellalin.Mobile.Services.Authentication.Verification.Models
{
    /// <summary>
    /// api/mfa/preference: "Active" or "Skipped", and the masked phone number when Active.
    /// </summary>
    public class MfaPreferenceAnswer
    {
        [JsonProperty("Preference")]
        public string Preference { get; set; }

        [JsonProperty("FactorContactDetail")]
        public string FactorContactDetail { get; set; }
    }
}
