/*
 * Tells the embedded page operation which bundled file to load, which command opens web links, and
 * what to run when mail cannot be sent.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Operations.Html
{
    public class EmbeddedHtmlOperationModel
    {
        public string HtmlSource { get; set; }

        public IAsyncCommand<string> OpenUrlCommand { get; set; }

        public IAsyncCommand CannotSendEmailCommand { get; set; }
    }
}
