using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// Header of the online motor policy screen. TimelineView and RenewalNotificationViewModel are
    /// null when the policy has no dates or is not in renewal.
    /// </summary>
    public class BellalinOnlineMotorHeaderDisplayData : BaseDisplayData
    {
        public BellalinOnlineMotorHeaderDisplayData(string displayName, string policyNumber, string registration, string totalAnnualPremium, string automaticRenewal)
        {
            DisplayName = displayName;
            PolicyNumber = policyNumber;
            VehicleRegistration = registration;
            TotalAnnualPremium = totalAnnualPremium;
            AutomaticRenewal = automaticRenewal;
        }

        public string DisplayName { get; }

        public string PolicyNumber { get; }

        public string VehicleRegistration { get; }

        public string TotalAnnualPremium { get; }

        public string AutomaticRenewal { get; }

        public ElementTimelineViewModel TimelineView { get; set; }

        public ElementContextualNotificationViewModel RenewalNotificationViewModel { get; set; }
    }
}
