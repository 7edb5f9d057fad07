using System;
using Bellalin.Mobile.ViewModels.Settings;

namespace Bellalin.Mobile.ViewModels.Mvx
{
    /// <summary>
    /// The platform part of the biometric login switch (it knows the device's biometrics).
    /// </summary>
    public interface IToggleBiometricsChildViewModel
    {
        event EventHandler<BiometricSettingsEventType> OnUserEvent;

        void SetUp();
    }
}
