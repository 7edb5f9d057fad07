/*
 * Names the two user taps on the biometric settings switch.
 */
using System;

namespace Bellalin.Mobile.ViewModels.Settings
{
    public enum BiometricSettingsEventType
    {
        OffToggleTapped,
        OnToggleTapped,
    }
}
