namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    public enum MfaActivationCompletionType
    {
        Success = 0,
        Error = 1,

        // Older spelling of Success, kept as the same value.
        SUCCESS = Success
    }
}
