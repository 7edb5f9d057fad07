using Bellalin.Mobile.Models.Apps;

namespace Bellalin.Mobile.ViewModels.Mvx.Overlay
{
    /// <summary>
    /// What the app update overlay shows and reports, and which app it offers to update.
    /// </summary>
    public class UpdateOverlayNavigationData
    {
        public MobileApp App { get; set; }

        public string Header { get; set; }

        public string Body { get; set; }

        public string ImageName { get; set; }

        public string PositiveActionTitle { get; set; }

        public string NegativeActionTitle { get; set; }

        public string PageTag { get; set; }

        public string PositiveActionTappedTag { get; set; }

        public string NegativeActionTappedTag { get; set; }
    }
}
