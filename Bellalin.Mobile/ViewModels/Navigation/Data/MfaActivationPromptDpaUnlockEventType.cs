/*
 * Names two tap events: the set-up tap and the return-to-dashboard tap.
 */
namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    public enum MfaActivationPromptDpaUnlockEventType
    {
        SET_UP_TAP,
        RETURN_TO_DASHBOARD_TAP
    }
}
