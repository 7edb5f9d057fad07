/*
 * Settings that MfaFactorVerifyOperation reads for the code step of turning two-step verification
 * off. There is no ChangeCommand, so that screen has no Change link, and a verified code sets the
 * preference to Skipped.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    public class MfaDeactivationVerifyOperationModel
    {
        public IElementUpdater ElementUpdater { get; set; }

        public ISimplePopupPresenter SimplePopupPresenter { get; set; }

        public string PhoneNumber { get; set; }

        public int QuietWindowRemaining { get; set; }

        public Func<Task> RequestNewCodeCallbackAction { get; set; }

        public Func<bool, Task> SubmitCallbackAction { get; set; }

        public IAsyncCommand SubmitSuccessCommand { get; set; }

        public IAsyncCommand SubmitErrorCommand { get; set; }

        public IAsyncCommand<string> NeedHelpCommand { get; set; }
    }
}
