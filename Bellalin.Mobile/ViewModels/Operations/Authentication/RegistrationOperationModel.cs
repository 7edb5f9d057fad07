/*
 * Carries the values and callbacks shared by the two registration steps. The first step reads the
 * terms, the marketing command, the opt-in and a starting e-mail address. The second reads the
 * e-mail address, password, opt-in and ValidateGuestUser. Both report their results through the
 * callback properties.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    public class RegistrationOperationModel
    {
        public IElementUpdater ElementUpdater { get; set; }

        public IAsyncCommand<string> NeedHelpAction { get; set; }

        public IAsyncCommand PolicyNumberHelpAction { get; set; }

        public Func<Task> ContinueCallbackAction { get; set; }

        public Func<Task> MarketingInformationCommand { get; set; }

        public TermsDetail TermsDetail { get; set; }

        public string Email { get; set; }

        public string Password { get; set; }

        public bool EmailMarketingOptIn { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public DateTime DateOfBirth { get; set; }

        public string Postcode { get; set; }

        /// <summary>
        /// When true, the second step skips creating the guest user and goes straight to sending
        /// the personal details.
        /// </summary>
        public bool ValidateGuestUser { get; set; }

        public Func<Task> OnEmailValidationStarted { get; set; }

        public Func<EmailValidationStatus, Task> OnEmailValidationCompleted { get; set; }

        public Func<RegistrationStatus, Task> OnCreateGuestUserCompleted { get; set; }

        /// <summary>
        /// Must be set before the second step continues, because it is called there without a null
        /// check.
        /// </summary>
        public Func<RegistrationStatus, Task> OnValidateGuestUserCompleted { get; set; }

        public Func<PolicyValidationStatus, Task> OnPolicyValidation { get; set; }
    }
}
