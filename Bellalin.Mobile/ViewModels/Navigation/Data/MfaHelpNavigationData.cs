using System.Collections.Generic;

namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    /// <summary>
    /// The two-step verification help page: its sections (heading and body), the number to call
    /// (none for activation journeys) and its analytics tags.
    /// </summary>
    public class MfaHelpNavigationData
    {
        public List<(string heading, string body)> BodyText { get; set; }

        public string PhoneNumber { get; set; }

        public string PageTag { get; set; }

        public string CloseButtonTag { get; set; }

        public string CallButtonTag { get; set; }
    }
}
