namespace Bellalin.Mobile.ViewModels.Resources.Authentication
{
    /// <summary>
    /// Texts about the device's biometric method (fingerprint, face...); the platform implements it.
    /// </summary>
    public interface IBiometricsResources
    {
        string HeaderText { get; }

        string ImageName { get; }

        string Method { get; }

        string MethodTitle { get; }

        string TagName { get; }

        string BiometricsDisabledMessage { get; }

        string BiometricsSetupAlteredMessage { get; }
    }
}
