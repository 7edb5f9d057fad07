/*
 * The caller fills this in for MfaActivationCompleteOperation. A null or empty HeadingText means
 * no heading element is built.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    public class MfaActivationCompleteOperationModel
    {
        public IAsyncCommand<string> HandleOnwardNavigationCommand { get; set; }

        public string HeadingText { get; set; }

        public string BodyText { get; set; }

        public string PrimaryButtonText { get; set; }

        public string ImageName { get; set; }
    }
}
