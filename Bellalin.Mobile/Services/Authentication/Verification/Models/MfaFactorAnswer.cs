using Newtonsoft.Json;

namespace Bellalin.Mobile.Services.Authentication.Verification.Models
{
    /// <summary>
    /// api/mfa/factor: the code request (FactorId) and where the code went.
    /// </summary>
    public class MfaFactorAnswer
    {
        [JsonProperty("FactorId")]
        public string FactorId { get; set; }

        [JsonProperty("FactorContactDetail")]
        public string FactorContactDetail { get; set; }

        [JsonProperty("ExpiresIn")]
        public int ExpiresIn { get; set; }

        [JsonProperty("Verified")]
        public bool Verified { get; set; }
    }
}
