/*
 * Carries what the two-step verification completion screen needs: the journey it completes, its
 * heading, body and button texts, an image name, and the analytics tags for the page and its two
 * buttons.
 */
namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    /// <summary>
    /// Everything the two-step verification completion screen shows and reports.
    /// </summary>
    public class MfaActivationCompleteNavigationData
    {
        public MfaJourneyType JourneyType { get; set; }

        public string HeadingText { get; set; }

        public string BodyText { get; set; }

        public string ImageName { get; set; }

        public string PrimaryButtonText { get; set; }

        public string PageTag { get; set; }

        public string CloseButtonTag { get; set; }

        public string PrimaryButtonTag { get; set; }
    }
}
