/*
 * Carries which MfaSettingsEventType the settings view model raised, fixed at construction.
 */
using System;

namespace Bellalin.Mobile.ViewModels.Settings
{
    public class MfaSettingsEventArgs : EventArgs
    {
        public MfaSettingsEventArgs(MfaSettingsEventType type)
        {
            Type = type;
        }

        public MfaSettingsEventType Type { get; }
    }
}
