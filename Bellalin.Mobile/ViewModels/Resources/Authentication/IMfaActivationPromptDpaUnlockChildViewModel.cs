/*
 * Contract for the post-unlock verification prompt: SetUp builds it, and OnUserEvent reports the
 * taps.
 */
using System;
using Bellalin.Mobile.ViewModels.Navigation.Data;

namespace Bellalin.Mobile.ViewModels.Resources.Authentication
{
    public interface IMfaActivationPromptDpaUnlockChildViewModel
    {
        event EventHandler<MfaActivationPromptDpaUnlockEventType> OnUserEvent;

        void SetUp();
    }
}
