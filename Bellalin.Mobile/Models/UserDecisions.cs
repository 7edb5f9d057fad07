using Bellalin.Mobile.Models.Biometrics;

namespace Bellalin.Mobile.Models
{
    /// <summary>
    /// Choices the user has made on this device.
    /// </summary>
    public class UserDecisions
    {
        public BiometricsLoginPreference BiometricsLoginPreference { get; set; }
    }
}
