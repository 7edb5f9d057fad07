/*
 * One button in a detail screen's status part: its label, style and the command to run.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.Presentation.Details.ViewModels.Status
{
    public class DetailsStatusCallToActionViewModel
    {
        public string Title { get; set; }

        public CallToActionStyleType CallToActionStyleType { get; set; }

        public IAsyncCommand CallToActionCommand { get; set; }
    }
}
