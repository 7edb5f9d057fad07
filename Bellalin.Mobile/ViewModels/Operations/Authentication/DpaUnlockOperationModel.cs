/*
 * Commands for the unlock options: photo ID continues with ContinueAction; the other starts the
 * questions.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    public class DpaUnlockOperationModel
    {
        public IAsyncCommand<string> ContinueAction { get; set; }

        public IAsyncCommand UnlockPolicyQuestionsAction { get; set; }
    }
}
