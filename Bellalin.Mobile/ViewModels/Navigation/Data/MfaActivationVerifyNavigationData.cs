namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    public class MfaActivationVerifyNavigationData
    {
        public MfaJourneyType JourneyType { get; set; }

        public string PhoneNumber { get; set; }

        /// <summary>Seconds to wait before another code can be requested.</summary>
        public int QuietWindowRemaining { get; set; }
    }
}
