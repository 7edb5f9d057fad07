using System;

namespace Bellalin.Mobile.ViewModels.Settings
{
    public interface IMfaSettingsChangeNumberChildViewModel
    {
        /// <summary>The callback runs when the user taps the number to call.</summary>
        void SetUp(Action contactActionCallback);
    }
}
