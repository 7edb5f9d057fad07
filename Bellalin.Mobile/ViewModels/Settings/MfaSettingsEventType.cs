/*
 * Names the user actions the settings screens report through OnUserEvent.
 * MfaSettingsChildViewModel in this document raises only the first five.
 */
using System;

namespace Bellalin.Mobile.ViewModels.Settings
{
    public enum MfaSettingsEventType
    {
        ChangePhoneNumber,
        HowItWorks,
        OnActivate,
        OnDeactivate,
        OnReconnect,
        RemoveTrustedDeviceCurrentDeviceCancelled,
        RemoveTrustedDeviceCurrentDeviceTapped,
        RemoveTrustedDeviceNotRecognisedDeviceCancelled,
        RemoveTrustedDeviceNotRecognisedDeviceTapped,
        RemoveTrustedDeviceTapped,
        TrustThisDeviceTapped,
    }
}
