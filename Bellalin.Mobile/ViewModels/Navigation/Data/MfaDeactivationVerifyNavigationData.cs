namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    public class MfaDeactivationVerifyNavigationData
    {
        public string PhoneNumber { get; set; }

        /// <summary>Seconds to wait before another code can be requested.</summary>
        public int QuietWindowRemaining { get; set; }
    }
}
