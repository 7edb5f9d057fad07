namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    public class MakePaymentsNavigationData
    {
        public string PolicyNumber { get; set; }

        public string SecurePolicyNumber { get; set; }

        /// <summary>Opens the payments screen on the single payment option.</summary>
        public bool IsSinglePayment { get; set; }
    }
}
