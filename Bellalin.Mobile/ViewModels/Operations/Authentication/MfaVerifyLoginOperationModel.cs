/*
 * Everything MfaVerifyLoginOperation takes from the sign-in flow: where the code went, the view
 * services for redrawing the field and showing popups, the callbacks run before a submit or a
 * new-code request, and the callbacks for stage changes, success and failure.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.Models.Login;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    public class MfaVerifyLoginOperationModel
    {
        public IElementUpdater ElementUpdater { get; set; }

        public ISimplePopupPresenter SimplePopupPresenter { get; set; }

        public string PhoneNumber { get; set; }

        public int QuietWindowRemaining { get; set; }

        public Func<bool, Task> SubmitCallbackAction { get; set; }

        public Func<Task> RequestNewCodeCallbackAction { get; set; }

        public IAsyncCommand LoginTokenExpiredCommand { get; set; }

        public IAsyncCommand<string> NeedHelpCommand { get; set; }

        public Func<LoginProcessStage, Task> OnLoginProcessStageChanged { get; set; }

        public Func<bool, Task> OnLoginSuccess { get; set; }

        public Func<LoginProcessError, AuthenticationMethod, Task> OnLoginFailed { get; set; }
    }
}
