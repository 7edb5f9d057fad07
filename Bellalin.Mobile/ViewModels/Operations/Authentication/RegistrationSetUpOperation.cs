/*
 * Builds the first registration step as one section and runs its Continue button. Text typed into
 * the three fields is copied by their callbacks into Email, Password and a private confirmation
 * string, which Continue and ClearPassword read and reset. Continue checks those values and the
 * terms box locally first. Only when all of them pass does it await the model's optional callbacks
 * around the server's e-mail check.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.Registration;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    /// <summary>
    /// First self-registration step (one section): e-mail address, password (twice), marketing
    /// consent and the terms to accept. Continue checks them, then has the e-mail address checked
    /// by the server (OnEmailValidationStarted / OnEmailValidationCompleted).
    /// </summary>
    public class RegistrationSetUpOperation : RegistrationFormOperation<RegistrationOperationModel>, IRegistrationSetUpOperation
    {
        private readonly IUserRegistrationBehavior _registrationBehavior;
        private RegistrationOperationModel _model;
        private ElementTextInputViewModel _email, _passwordInput, _confirmPassword;
        private string _confirmPasswordText;

        public RegistrationSetUpOperation(IUserRegistrationBehavior registrationBehavior, IRegistrationResources resources) : base(resources)
        {
            _registrationBehavior = registrationBehavior;
        }

        public string Email { get; private set; }

        public string Password { get; private set; }

        /// <summary>
        /// True only when the marketing box exists and is ticked, so it is false before the
        /// sections are first built.
        /// </summary>
        public bool HasOptedIn => MarketingCheckBox?.IsChecked == true;

        /// <summary>
        /// Clears both stored passwords and, once the fields exist, both password inputs; the
        /// e-mail address is kept.
        /// </summary>
        public void ClearPassword()
        {
            Password = _confirmPasswordText = null;
            if (_passwordInput == null)
                return;
            _passwordInput.Text = null;
            _confirmPassword.Text = null;
        }

        public override IList<ElementSectionViewModel> CreateElementSections(RegistrationOperationModel model)
        {
            _model = model;
            // The callback trims the address, and Email ?? model.Email prefers an address already
            // typed over the model's one when the sections are rebuilt.
            _email = Field(Resources.EnterYourEmailAddress, Resources.EmailPlaceholder, t => Email = t?.Trim(), Email ?? model.Email);
            _passwordInput = Field(Resources.CreateSecurePassword, Resources.EnterPassword, t => Password = t, Password);
            _confirmPassword = Field(null, Resources.ConfirmPasswordPlaceholder, t => _confirmPasswordText = t, _confirmPasswordText);
            // The marketing box starts ticked if it was ticked in an earlier build or the model
            // opted in; with no model command, nothing is wrapped and the link list drops the
            // empty link.
            return new List<ElementSectionViewModel>
            {
                Section("RegistrationSetUp", new ElementTextViewModel(Resources.SetupYourAccount, ElementTextStyle.Heading1),
                    new ElementTextViewModel(Resources.SetupYourAccountDescription, ElementTextStyle.Body),
                    _email, _passwordInput, _confirmPassword,
                    Marketing(model.MarketingInformationCommand == null ? null : new NonMvvmCrossAsyncCommand(model.MarketingInformationCommand), HasOptedIn || model.EmailMarketingOptIn),
                    Terms(model.TermsDetail),
                    Button(Resources.Continue, Continue),
                    model.NeedHelpAction == null ? null : new ElementActionViewModel(model.NeedHelpAction, CallToActionStyleType.Link, Resources.StartHelpJourney))
            };
        }

        private async Task Continue()
        {
            if (!Check((_email, EmailError(Email)), (_passwordInput, PasswordError(Password, Email)),
                    (_confirmPassword, Password == _confirmPasswordText ? null : Resources.RegistrationPasswordMismatchErrorMessage)))
                return;
            // TermsCheckBox is null when the terms are shown as Activated, so only the Check style
            // can stop here.
            if (TermsCheckBox != null && !TermsCheckBox.IsChecked)
            {
                ShowAlert(AccountOperationStrings.AcceptTerms);
                return;
            }
            // The callbacks run in this order and each is skipped when unset; ValidateEmail runs
            // once the local checks pass, and its status goes only to OnEmailValidationCompleted.
            if (_model.ContinueCallbackAction != null)
                await _model.ContinueCallbackAction();
            if (_model.OnEmailValidationStarted != null)
                await _model.OnEmailValidationStarted();
            var status = await _registrationBehavior.ValidateEmail(Email);
            if (_model.OnEmailValidationCompleted != null)
                await _model.OnEmailValidationCompleted(status);
        }
    }
}
