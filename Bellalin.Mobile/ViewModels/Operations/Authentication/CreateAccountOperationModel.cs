/*
 * Settings the account form reads: the activation code sent with registration, optional help and
 * continue commands, marketing and terms details, and the callbacks for success and for server
 * errors.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.Models.User;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    public class CreateAccountOperationModel
    {
        public string FastTrackCode { get; set; }

        public IElementUpdater ElementUpdater { get; set; }

        public IAsyncCommand<string> NeedHelpCommand { get; set; }

        public IAsyncCommand ContinueCallbackCommand { get; set; }

        public IAsyncCommand MarketingInformationCommand { get; set; }

        public TermsDetail TermsDetail { get; set; }

        public Func<Task> OnRegistrationSuccess { get; set; }

        public Func<UserRegistrationError, Task> OnRegistrationError { get; set; }
    }
}
