/*
 * The user's answer about biometric login; NotDecided is the default value.
 */
namespace Bellalin.Mobile.Models.Biometrics
{
    public enum BiometricsLoginPreference
    {
        NotDecided,
        Accepted,
        Declined
    }
}
