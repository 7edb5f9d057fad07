using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction
{
    /// <summary>
    /// One button of the call-to-action bar under a detail screen's header.
    /// </summary>
    public abstract class BaseDetailsCallToActionItemViewModel
    {
        public abstract string Title { get; set; }

        public abstract string Image { get; set; }

        public abstract IAsyncCommand CallToActionClickedCommand { get; set; }

        public abstract DetailsCallToActionItemAccessibilityIdentifiers AccessibilityIdentifiers { get; set; }
    }
}
