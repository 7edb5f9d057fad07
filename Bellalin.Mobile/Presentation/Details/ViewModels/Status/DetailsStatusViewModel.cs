using Bellalin.Mobile.ViewModels.Support.Products.Details.Status;

namespace Bellalin.Mobile.Presentation.Details.ViewModels.Status
{
    /// <summary>
    /// Status part of a detail screen: a progress bar (for example the policy term), an optional
    /// action (for example renew) and up to two messages.
    /// </summary>
    public class DetailsStatusViewModel
    {
        public DetailsStatusProgressViewModel ProgressViewModel { get; set; }

        public DetailsStatusCallToActionViewModel CallToActionViewModel { get; set; }

        public StatusMessage HighPriorityMessage { get; set; }

        public StatusMessage LowPriorityMessage { get; set; }
    }
}
