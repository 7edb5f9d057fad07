/*
 * The two commands MfaActivationPromptOperation binds: EnableMfaCommand to Continue and
 * SkipCommand to the set-up-later link.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    public class MfaActivationPromptOperationModel
    {
        public IAsyncCommand<string> EnableMfaCommand { get; set; }

        public IAsyncCommand<string> SkipCommand { get; set; }
    }
}
