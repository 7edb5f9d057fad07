using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.Presentation.Details.ViewModels.Information
{
    /// <summary>
    /// A contact-us message with a link text; ContactCommand is null when the message only shows the
    /// number.
    /// </summary>
    public class DetailsInformationContactUsViewModel
    {
        public DetailsInformationContactUsViewModel(string message, string linkText, IAsyncCommand contactCommand = null)
        {
            Message = message;
            LinkText = linkText;
            ContactCommand = contactCommand;
        }

        public string Message { get; }

        public string LinkText { get; }

        public IAsyncCommand ContactCommand { get; }
    }
}
