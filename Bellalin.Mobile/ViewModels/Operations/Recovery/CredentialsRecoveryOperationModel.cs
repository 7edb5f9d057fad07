/*
 * Shared model of the credential-recovery forms. It holds the commands they bind, the discovered
 * username, date of birth and activation code they send, and the started and result callbacks for
 * forgotten password, password update and username recovery. The forms null-check ContinueCommand
 * in three of its four uses and also null-check OnUsernameRecoveryDataAcquired. The started and
 * result callbacks are awaited directly.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.Models.Authentication;

namespace Bellalin.Mobile.ViewModels.Operations.Recovery
{
    public class CredentialsRecoveryOperationModel
    {
        public IElementUpdater ElementUpdater { get; set; }

        public IAsyncCommand ContinueCommand { get; set; }

        public IAsyncCommand ForgottenUsernameCommand { get; set; }

        public IAsyncCommand ResetPasswordCommand { get; set; }

        public string DiscoveredUsername { get; set; }

        public string DateOfBirth { get; set; }

        public string ActivationCode { get; set; }

        public Func<Task> OnForgottenPasswordStarted { get; set; }

        public Func<ForgottenPasswordResult, Task> OnForgottenPasswordResult { get; set; }

        public Func<Task> OnUpdatePasswordStarted { get; set; }

        public Func<UpdatePasswordResult, Task> OnUpdatePasswordResult { get; set; }

        public Func<Task> OnUsernameRecoveryStarted { get; set; }

        public Func<UsernameRecoveryData, Task> OnUsernameRecoveryDataAcquired { get; set; }

        public Func<ForgottenUsernameResult, Task> OnUsernameRecoveryResult { get; set; }
    }
}
