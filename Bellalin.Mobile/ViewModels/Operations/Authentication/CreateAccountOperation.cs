/*
 * Builds the account form and runs its continue step. CreateElementSections creates each text
 * field with a setter that copies typed text into a private field and with that field's current
 * value, so calling it again builds the fields with what was typed; it also keeps the model for
 * Continue. Continue validates all six fields together, runs the model's continue command and
 * registers through the behaviour. It then hands server errors and success to the model's
 * callbacks, or puts a field error under its field.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Authentication.Registration;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    /// <summary>
    /// The account form after a valid activation code (one section): the date of birth, e-mail
    /// address (twice), username and password (twice), the marketing consent, the terms, continue
    /// and help. Continue checks the fields, then registers; the errors the screen
    /// knows go to OnRegistrationError, a refused username or password shows under its field.
    /// </summary>
    public class CreateAccountOperation : RegistrationFormOperation<CreateAccountOperationModel>, ICreateAccountOperation
    {
        private readonly IUserRegistrationBehavior _registrationBehavior;
        /// <summary>
        /// Set by CreateElementSections; Continue reads it, so the sections must be built before
        /// Continue runs.
        /// </summary>
        private CreateAccountOperationModel _model;
        private ElementTextInputViewModel _dateOfBirth, _email, _confirmEmail, _username, _passwordInput, _confirmPassword;
        /// <summary>
        /// The last text typed into each field, written by the field setters and read by Continue;
        /// the password text lives in Password instead.
        /// </summary>
        private string _dateOfBirthText, _emailText, _confirmEmailText, _usernameText, _confirmPasswordText;

        public CreateAccountOperation(IUserRegistrationBehavior registrationBehavior, IRegistrationResources resources) : base(resources)
        {
            _registrationBehavior = registrationBehavior;
        }

        /// <summary>
        /// Holds the typed password, set through its field like the other texts.
        /// </summary>
        public string Password { get; private set; }

        /// <summary>
        /// These getters give null while the fields are not built yet; the setters write straight
        /// to the field's error text.
        /// </summary>
        public string DateOfBirthError { get => _dateOfBirth?.ErrorText; set => _dateOfBirth.ErrorText = value; }

        public string EmailError { get => _email?.ErrorText; set => _email.ErrorText = value; }

        public string ConfirmationEmailError { get => _confirmEmail?.ErrorText; set => _confirmEmail.ErrorText = value; }

        public override IList<ElementSectionViewModel> CreateElementSections(CreateAccountOperationModel model)
        {
            _model = model;
            _dateOfBirth = Field(Resources.BirthDate, Resources.BirthDatePlaceholder, t => _dateOfBirthText = t, _dateOfBirthText);
            _email = Field(Resources.EnterYourEmailAddress, Resources.EmailPlaceholder, t => _emailText = t, _emailText);
            _confirmEmail = Field(Resources.ConfirmYourEmailAddress, Resources.EmailPlaceholder, t => _confirmEmailText = t, _confirmEmailText);
            _username = Field(Resources.CreateUsername, Resources.CreateUsernameDescription, t => _usernameText = t, _usernameText);
            _passwordInput = Field(Resources.CreateSecurePassword, Resources.EnterPassword, t => Password = t, Password);
            _confirmPassword = Field(null, Resources.ConfirmPasswordPlaceholder, t => _confirmPasswordText = t, _confirmPasswordText);
            // The existing checkbox, if any, gives the starting tick, so a rebuild keeps the
            // consent; with none it starts unticked. Without a help command no help link is built
            // and null takes its place.
            return new List<ElementSectionViewModel>
            {
                Section("CreateAccount", new ElementTextViewModel(Resources.SetupYourAccount, ElementTextStyle.Heading1),
                    _dateOfBirth, _email, _confirmEmail, _username, _passwordInput, _confirmPassword,
                    Marketing(model.MarketingInformationCommand, MarketingCheckBox?.IsChecked == true), Terms(model.TermsDetail),
                    Button(Resources.Continue, Continue),
                    model.NeedHelpCommand == null ? null : new ElementActionViewModel(model.NeedHelpCommand, CallToActionStyleType.Link, Resources.StartHelpJourney))
            };
        }

        private async Task Continue()
        {
            // ParseDate yields null for text it cannot read, which becomes the date error;
            // dateOfBirth.Value is used only after the checks pass.
            var dateOfBirth = ParseDate(_dateOfBirthText);
            // Every field is checked in one call and a failure stops here, before any network
            // call. The e-mails compare trimmed and case-insensitively, so case and surrounding
            // spaces do not matter; the passwords must match exactly, and PasswordError also gets
            // the username.
            if (!Check((_dateOfBirth, dateOfBirth == null ? AccountOperationStrings.DateOfBirthError : null),
                    (_email, EmailError(_emailText)),
                    (_confirmEmail, string.Equals(_emailText?.Trim(), _confirmEmailText?.Trim(), System.StringComparison.OrdinalIgnoreCase) ? null : Resources.ConfirmEmailErrorMessage),
                    (_username, UsernameError(_usernameText)),
                    (_passwordInput, PasswordError(Password, _usernameText)),
                    (_confirmPassword, Password == _confirmPasswordText ? null : Resources.RegistrationPasswordMismatchErrorMessage)))
                return;

            // The optional continue command is awaited before registering.
            if (_model.ContinueCallbackCommand != null)
                await _model.ContinueCallbackCommand.ExecuteAsync();
            var answer = await _registrationBehavior.Register(_model.FastTrackCode, dateOfBirth.Value, _usernameText, _emailText, Password);
            // A server error goes to the model's callback; any field error code is then not looked
            // at.
            if (answer.Error != null)
            {
                await _model.OnRegistrationError(answer.Error.Value);
                return;
            }
            // No error and no field error counts as success.
            if (answer.FieldErrorCode == null)
            {
                await _model.OnRegistrationSuccess();
                return;
            }
            // Only this branch dismisses the progress here, before showing a field error or an
            // alert.
            await DismissProgress();
            switch (answer.FieldErrorCode)
            {
                case "UsernameTaken":
                    _username.ErrorText = AccountOperationStrings.UsernameTaken;
                    break;
                case "InvalidUsername":
                    _username.ErrorText = Resources.RegistrationUsernameErrorMessage;
                    break;
                case "WeakPassword":
                    _passwordInput.ErrorText = AccountOperationStrings.PasswordRule;
                    break;
                // Any code not listed gives the generic alert instead of a field error.
                default:
                    ShowAlert(Resources.AuthenticationGenericErrorMessage);
                    break;
            }
        }
    }
}
