using Bellalin.Mobile.Models.Verification;

namespace Bellalin.Mobile.Models.Results
{
    /// <summary>
    /// The user's two-step verification setting and the phone number codes are sent to.
    /// </summary>
    public class GetMfaPreferenceResult
    {
        public MfaPreference Preference { get; set; }

        public string FactorContactDetail { get; set; }
    }
}
