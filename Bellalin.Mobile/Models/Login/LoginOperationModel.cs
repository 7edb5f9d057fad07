using System;
using System.Threading.Tasks;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;

namespace Bellalin.Mobile.Models.Login
{
    /// <summary>
    /// What the login view model gives the login operation: initial credentials, the links'
    /// actions and the callbacks for each outcome.
    /// </summary>
    public class LoginOperationModel
    {
        public IElementUpdater ElementUpdater { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public Func<string, Task> ForgottenDetailsCommand { get; set; }

        public Func<Task> TermsOfUseCommand { get; set; }

        public Func<LoginProcessStage, Task> OnLoginProcessStageChanged { get; set; }

        public Func<Task> OnLoginSuccess { get; set; }

        public Func<LoginProcessError, AuthenticationMethod, Task> OnLoginFailed { get; set; }

        public Func<Task> OnMfaRequired { get; set; }
    }
}
