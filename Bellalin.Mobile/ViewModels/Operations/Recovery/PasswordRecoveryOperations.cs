/*
 * Three element forms of the password-recovery journey share one CredentialsRecoveryOperationModel
 * and one recovery behaviour. Each builds its sections in CreateElementSections from the base
 * class's Field, Section, Button and Link helpers, and its field callbacks copy typed text into
 * private state. Each action button works the same way: it validates with Check where there are
 * inputs, runs ContinueCommand when it is set, awaits the started callback, then hands the
 * behaviour's result to the model's result callback. The details form seeds its fields from the
 * values it kept, so a rebuilt form keeps what was typed. The e-mail form resends using the
 * model's username and date of birth rather than anything typed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Authentication.Recovery;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Recovery
{
    /// <summary>
    /// The forgotten-password form: section 0 the username and date of birth and the way to a
    /// forgotten username, section 1 continue, which asks for the reset e-mail
    /// (OnForgottenPasswordStarted / OnForgottenPasswordResult).
    /// </summary>
    public class PasswordRecoveryDetailsOperation : ElementFormOperation<CredentialsRecoveryOperationModel>, IPasswordRecoveryDetailsOperation
    {
        private readonly ICredentialsRecoveryBehavior _recoveryBehavior;
        /// <summary>
        /// Set by CreateElementSections and read by Continue, which is reachable only through the
        /// button built there.
        /// </summary>
        private CredentialsRecoveryOperationModel _model;
        /// <summary>
        /// Kept so DisplayUsername and ClearInputs can write to the on-screen fields. ClearInputs
        /// dereferences both without a check, so it must run only after CreateElementSections.
        /// </summary>
        private ElementTextInputViewModel _username, _dateOfBirth;
        /// <summary>
        /// The raw date text as typed; DateOfBirth parses it each time it is read.
        /// </summary>
        private string _dateOfBirthText;

        public PasswordRecoveryDetailsOperation(ICredentialsRecoveryBehavior recoveryBehavior)
        {
            _recoveryBehavior = recoveryBehavior;
        }

        /// <summary>
        /// Set before the sections exist, this only stores Username, which CreateElementSections
        /// then uses as the first field's text in preference to model.DiscoveredUsername.
        /// </summary>
        public string DisplayUsername
        {
            get => Username;
            set
            {
                Username = value;
                // After the fields exist, the value also goes to the visible field.
                if (_username != null)
                    _username.Text = value;
            }
        }

        /// <summary>
        /// Holds the trimmed field text; it is null after ClearInputs or when the field reports
        /// null.
        /// </summary>
        public string Username { get; private set; }

        /// <summary>
        /// Null when the text does not parse, which Continue reports as DateOfBirthError. A parsed
        /// value becomes four-digit year, month and day joined by hyphens.
        /// </summary>
        public string DateOfBirth => ParseDate(_dateOfBirthText)?.ToString("yyyy-MM-dd");

        public void ClearInputs()
        {
            // Clears both the visible fields and the stored values, so a rebuild also starts
            // empty.
            _username.Text = _dateOfBirth.Text = null;
            Username = _dateOfBirthText = null;
        }

        public override IList<ElementSectionViewModel> CreateElementSections(CredentialsRecoveryOperationModel model)
        {
            _model = model;
            // A username typed earlier or set through DisplayUsername wins over the discovered
            // one. Every edit is stored trimmed.
            _username = Field(LoginOperationStrings.UsernameTitle, LoginOperationStrings.UsernamePlaceholder, t => Username = t?.Trim(), Username ?? model.DiscoveredUsername);
            // The date field is seeded with the last raw text, not with the formatted DateOfBirth.
            _dateOfBirth = Field(AccountOperationStrings.DateOfBirth, AccountOperationStrings.DateOfBirthPlaceholder, t => _dateOfBirthText = t, _dateOfBirthText);
            return new List<ElementSectionViewModel>
            {
                Section("PasswordRecoveryDetails", new ElementTextViewModel(AccountOperationStrings.ResetPasswordHeading, ElementTextStyle.Heading1),
                    new ElementTextViewModel(AccountOperationStrings.ResetPasswordIntro, ElementTextStyle.Body),
                    _username, _dateOfBirth, Link(AccountOperationStrings.ForgottenUsername, model.ForgottenUsernameCommand)),
                Section("PasswordRecoveryDetailsActions", Button(AccountOperationStrings.Continue, Continue))
            };
        }

        private async Task Continue()
        {
            // An empty username gives FieldRequired and an unparsable date gives DateOfBirthError;
            // a null message means the field is valid.
            if (!Check((_username, string.IsNullOrEmpty(Username) ? AccountOperationStrings.FieldRequired : null),
                    (_dateOfBirth, DateOfBirth == null ? AccountOperationStrings.DateOfBirthError : null)))
                return;
            // The optional ContinueCommand runs before the started callback.
            if (_model.ContinueCommand != null)
                await _model.ContinueCommand.ExecuteAsync();
            // The started callback is awaited before the request is made.
            await _model.OnForgottenPasswordStarted();
            // Sends the trimmed username and the formatted date; the behaviour's result goes
            // straight to the model.
            await _model.OnForgottenPasswordResult(await _recoveryBehavior.RequestPasswordReset(Username, DateOfBirth));
        }
    }

    /// <summary>
    /// After the reset e-mail was sent (registered as "PasswordRecoveryEmailOperation"): what to
    /// do with it, and sending it again with the same details.
    /// </summary>
    public class PasswordRecoveryEmailOperation : ElementFormOperation<CredentialsRecoveryOperationModel>
    {
        /// <summary>
        /// The name this form is registered under.
        /// </summary>
        public const string RegistrationName = "PasswordRecoveryEmailOperation";

        private readonly ICredentialsRecoveryBehavior _recoveryBehavior;

        public PasswordRecoveryEmailOperation(ICredentialsRecoveryBehavior recoveryBehavior)
        {
            _recoveryBehavior = recoveryBehavior;
        }

        public override IList<ElementSectionViewModel> CreateElementSections(CredentialsRecoveryOperationModel model) => new List<ElementSectionViewModel>
        {
            Section("PasswordRecoveryEmail", new ElementTextViewModel(AccountOperationStrings.CheckEmailHeading, ElementTextStyle.Heading1),
                new ElementTextViewModel(AccountOperationStrings.ResetEmailSent, ElementTextStyle.Body),
                Button(AccountOperationStrings.SendEmailAgain, async () =>
                {
                    // As in the details form, the optional ContinueCommand runs first.
                    if (model.ContinueCommand != null)
                        await model.ContinueCommand.ExecuteAsync();
                    await model.OnForgottenPasswordStarted();
                    // Reads model.DiscoveredUsername and model.DateOfBirth, so these must be set
                    // on the model for the resend to carry the same details. If they are null,
                    // null is sent.
                    await model.OnForgottenPasswordResult(await _recoveryBehavior.RequestPasswordReset(model.DiscoveredUsername, model.DateOfBirth));
                }, CallToActionStyleType.Link))
        };
    }

    /// <summary>
    /// The new password, after the reset link (and its two-step code): section 0 the password
    /// (twice), section 1 reset, which sends it with the link's activation code.
    /// </summary>
    public class PasswordRecoveryResetOperation : ElementFormOperation<CredentialsRecoveryOperationModel>, IPasswordRecoveryResetOperation
    {
        private readonly ICredentialsRecoveryBehavior _recoveryBehavior;
        private ElementTextInputViewModel _passwordInput, _confirmPassword;
        /// <summary>
        /// The confirmation text is kept only to compare it with Password.
        /// </summary>
        private string _confirmPasswordText;

        public PasswordRecoveryResetOperation(ICredentialsRecoveryBehavior recoveryBehavior)
        {
            _recoveryBehavior = recoveryBehavior;
        }

        /// <summary>
        /// Stored exactly as typed, with no trimming, unlike the username.
        /// </summary>
        public string Password { get; private set; }

        public override IList<ElementSectionViewModel> CreateElementSections(CredentialsRecoveryOperationModel model)
        {
            // Both fields are seeded from the stored values, so a rebuild keeps what was typed.
            _passwordInput = Field(AccountOperationStrings.NewPassword, LoginOperationStrings.PasswordPlaceholder, t => Password = t, Password);
            _confirmPassword = Field(AccountOperationStrings.ConfirmNewPassword, LoginOperationStrings.PasswordPlaceholder, t => _confirmPasswordText = t, _confirmPasswordText);
            return new List<ElementSectionViewModel>
            {
                Section("PasswordRecoveryReset", new ElementTextViewModel(AccountOperationStrings.NewPasswordHeading, ElementTextStyle.Heading1),
                    new ElementTextViewModel(AccountOperationStrings.PasswordRule, ElementTextStyle.Body), _passwordInput, _confirmPassword),
                Section("PasswordRecoveryResetActions", Button(AccountOperationStrings.ResetPassword, async () =>
                {
                    // An empty or null password gives FieldRequired; "abc" against "abd" gives
                    // PasswordsDiffer. Two nulls pass the equality test, but the first check
                    // already rejects them.
                    if (!Check((_passwordInput, string.IsNullOrEmpty(Password) ? AccountOperationStrings.FieldRequired : null),
                            (_confirmPassword, Password == _confirmPasswordText ? null : AccountOperationStrings.PasswordsDiffer)))
                        return;
                    if (model.ContinueCommand != null)
                        await model.ContinueCommand.ExecuteAsync();
                    await model.OnUpdatePasswordStarted();
                    // Sends the model's ActivationCode, which must be set before this button is
                    // pressed, together with the new password.
                    await model.OnUpdatePasswordResult(await _recoveryBehavior.ResetPassword(model.ActivationCode, Password));
                }))
            };
        }
    }
}
