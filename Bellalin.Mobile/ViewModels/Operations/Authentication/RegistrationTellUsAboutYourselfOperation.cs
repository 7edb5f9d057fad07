/*
 * Builds the second registration step as one section and runs its Continue button. Field callbacks
 * store the trimmed name and postcode and the raw date text, and DateOfBirth parses that text on
 * each read. Continue checks all four fields and then either creates the guest user from the
 * model's e-mail address, password and marketing choice, or, when ValidateGuestUser is set, goes
 * straight to sending the personal details. Both a failed creation and the final result are
 * reported through OnValidateGuestUserCompleted.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Authentication.Registration;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    /// <summary>
    /// Second self-registration step (one section): name, date of birth and postcode. Continue
    /// checks them, creates the guest user with the first step's e-mail address and password
    /// (unless the model says it exists: ValidateGuestUser) and then sends these details.
    /// </summary>
    public class RegistrationTellUsAboutYourselfOperation : RegistrationFormOperation<RegistrationOperationModel>, IRegistrationTellUsAboutYourselfOperation
    {
        private readonly IUserRegistrationBehavior _registrationBehavior;
        private RegistrationOperationModel _model;
        private ElementTextInputViewModel _firstName, _lastName, _dateOfBirth, _postcode;
        private string _dateOfBirthText;

        public RegistrationTellUsAboutYourselfOperation(IUserRegistrationBehavior registrationBehavior, IRegistrationResources resources) : base(resources)
        {
            _registrationBehavior = registrationBehavior;
        }

        public string FirstName { get; private set; }

        public string LastName { get; private set; }

        /// <summary>
        /// Falls back to DateTime.MinValue when the text does not parse, a case Continue rejects
        /// before this value is sent.
        /// </summary>
        public DateTime DateOfBirth => ParseDate(_dateOfBirthText) ?? DateTime.MinValue;

        public string Postcode { get; private set; }

        /// <summary>
        /// Reads and writes the postcode input's error text; the getter gives null before the
        /// sections are built.
        /// </summary>
        public string PostcodeErrorText { get => _postcode?.ErrorText; set => _postcode.ErrorText = value; }

        public override IList<ElementSectionViewModel> CreateElementSections(RegistrationOperationModel model)
        {
            _model = model;
            // Trimming here means a name made only of spaces is stored as "" and then fails the
            // required check.
            _firstName = Field(Resources.FirstName, Resources.FirstNamePlaceholder, t => FirstName = t?.Trim(), FirstName);
            _lastName = Field(Resources.LastName, Resources.LastNamePlaceholder, t => LastName = t?.Trim(), LastName);
            _dateOfBirth = Field(Resources.BirthDate, Resources.BirthDatePlaceholder, t => _dateOfBirthText = t, _dateOfBirthText);
            _postcode = Field(Resources.Postcode, Resources.PostcodePlaceholder, t => Postcode = t?.Trim(), Postcode);
            return new List<ElementSectionViewModel>
            {
                Section("RegistrationAboutYou", new ElementTextViewModel(Resources.AboutYou, ElementTextStyle.Heading1),
                    new ElementTextViewModel(Resources.AboutYouDescription, ElementTextStyle.Body),
                    _firstName, _lastName, _dateOfBirth, new ElementTextViewModel(Resources.BirthDateDescription, ElementTextStyle.Detail),
                    _postcode, new ElementTextViewModel(Resources.PostcodeDescription, ElementTextStyle.Detail),
                    Button(Resources.Continue, Continue),
                    model.NeedHelpAction == null ? null : new ElementActionViewModel(model.NeedHelpAction, CallToActionStyleType.Link, Resources.StartHelpJourney))
            };
        }

        private async Task Continue()
        {
            // Each pair holds a field and its error or null; all four go to Check together, and a
            // false result stops Continue before any callback or server call.
            if (!Check((_firstName, string.IsNullOrEmpty(FirstName) ? AccountOperationStrings.FieldRequired : null),
                    (_lastName, string.IsNullOrEmpty(LastName) ? AccountOperationStrings.FieldRequired : null),
                    (_dateOfBirth, ParseDate(_dateOfBirthText) == null ? AccountOperationStrings.DateOfBirthError : null),
                    (_postcode, string.IsNullOrEmpty(Postcode) ? AccountOperationStrings.FieldRequired : null)))
                return;
            if (_model.ContinueCallbackAction != null)
                await _model.ContinueCallbackAction();
            // When ValidateGuestUser is false, a guest user is created first with the model's
            // e-mail address, password and opt-in, not with this step's values.
            if (!_model.ValidateGuestUser)
            {
                var created = await _registrationBehavior.CreateGuestUser(_model.Email, _model.Password, _model.EmailMarketingOptIn);
                if (_model.OnCreateGuestUserCompleted != null)
                    await _model.OnCreateGuestUserCompleted(created);
                // A creation status other than Successful is handed to
                // OnValidateGuestUserCompleted, and the personal details are then not sent.
                if (created != RegistrationStatus.Successful)
                {
                    await _model.OnValidateGuestUserCompleted(created);
                    return;
                }
            }
            // DateOfBirth re-parses the same text that passed the check above, so it is not
            // MinValue here.
            var validated = await _registrationBehavior.ValidateGuestUser(FirstName, LastName, DateOfBirth, Postcode);
            // OnValidateGuestUserCompleted is called without a null check, here and above, so the
            // model has to provide it.
            await _model.OnValidateGuestUserCompleted(validated);
        }
    }
}
