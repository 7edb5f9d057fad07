/*
 * Two forms of the forgotten-username journey work on the shared
 * CredentialsRecoveryOperationModel. The details form copies the trimmed e-mail into a
 * UsernameRecoveryData it keeps for its own lifetime and parses the date only when the button is
 * pressed. It then validates both, awaits the started callback, shares the data, and hands the
 * behaviour's reminder result to the model. The reminder form only offers a way on to log in,
 * through ContinueCommand, or to reset the password.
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
    /// The forgotten-username form (registered as "UsernameRecoveryDetailsOperation", one section):
    /// the e-mail address and date of birth; continue asks for the reminder e-mail.
    /// </summary>
    public class UsernameRecoveryDetailsOperation : ElementFormOperation<CredentialsRecoveryOperationModel>
    {
        /// <summary>
        /// The name this form is registered under.
        /// </summary>
        public const string RegistrationName = "UsernameRecoveryDetailsOperation";

        private readonly ICredentialsRecoveryBehavior _recoveryBehavior;
        /// <summary>
        /// This one instance lives as long as the operation. A rebuilt form shows the last e-mail
        /// again, and OnUsernameRecoveryDataAcquired receives this same object, which later edits
        /// keep changing.
        /// </summary>
        private readonly UsernameRecoveryData _data = new UsernameRecoveryData();

        public UsernameRecoveryDetailsOperation(ICredentialsRecoveryBehavior recoveryBehavior)
        {
            _recoveryBehavior = recoveryBehavior;
        }

        public override IList<ElementSectionViewModel> CreateElementSections(CredentialsRecoveryOperationModel model)
        {
            // A local variable, so each build captures its own; unlike the e-mail, the date text
            // is lost when the sections are rebuilt.
            string dateOfBirthText = null;
            var email = Field(AccountOperationStrings.Email, AccountOperationStrings.EmailPlaceholder, t => _data.Email = t?.Trim(), _data.Email);
            // No initial text is passed, which matches the date not being kept across builds.
            var dateOfBirth = Field(AccountOperationStrings.DateOfBirth, AccountOperationStrings.DateOfBirthPlaceholder, t => dateOfBirthText = t);
            return new List<ElementSectionViewModel>
            {
                Section("UsernameRecovery", new ElementTextViewModel(AccountOperationStrings.FindUsernameHeading, ElementTextStyle.Heading1),
                    new ElementTextViewModel(AccountOperationStrings.FindUsernameIntro, ElementTextStyle.Body), email, dateOfBirth,
                    Button(AccountOperationStrings.SendUsername, async () =>
                    {
                        // Parsed only at press time, overwriting any earlier value. Unparsable
                        // text gives null, which the check below reports.
                        _data.DateOfBirth = ParseDate(dateOfBirthText)?.ToString("yyyy-MM-dd");
                        // An empty e-mail gives FieldRequired and a missing date gives
                        // DateOfBirthError; a null message means the field is valid.
                        if (!Check((email, string.IsNullOrEmpty(_data.Email) ? AccountOperationStrings.FieldRequired : null),
                                (dateOfBirth, _data.DateOfBirth == null ? AccountOperationStrings.DateOfBirthError : null)))
                            return;
                        await model.OnUsernameRecoveryStarted();
                        // This callback is optional and gets the data after the started callback.
                        if (model.OnUsernameRecoveryDataAcquired != null)
                            await model.OnUsernameRecoveryDataAcquired(_data);
                        // Sends the trimmed e-mail and the formatted date; the behaviour's result
                        // goes straight to the model.
                        await model.OnUsernameRecoveryResult(await _recoveryBehavior.RemindUsername(_data.Email, _data.DateOfBirth));
                    }))
            };
        }
    }

    /// <summary>
    /// After the username was e-mailed (registered as "UsernameRecoveryReminderOperation"):
    /// section 0 says so, section 1 goes on to log in or to reset the password.
    /// </summary>
    public class UsernameRecoveryReminderOperation : ElementFormOperation<CredentialsRecoveryOperationModel>
    {
        /// <summary>
        /// The name this form is registered under.
        /// </summary>
        public const string RegistrationName = "UsernameRecoveryReminderOperation";

        /// <summary>
        /// Log in calls ContinueCommand without a null check, so it must be set for this form. The
        /// reset link binds ResetPasswordCommand directly.
        /// </summary>
        public override IList<ElementSectionViewModel> CreateElementSections(CredentialsRecoveryOperationModel model) => new List<ElementSectionViewModel>
        {
            Section("UsernameRecoveryReminder", new ElementTextViewModel(AccountOperationStrings.CheckEmailHeading, ElementTextStyle.Heading1),
                new ElementTextViewModel(AccountOperationStrings.UsernameEmailSent, ElementTextStyle.Body)),
            Section("UsernameRecoveryReminderActions", Button(LoginOperationStrings.LoginButton, () => model.ContinueCommand.ExecuteAsync()),
                Link(AccountOperationStrings.ResetPassword, model.ResetPasswordCommand))
        };
    }
}
