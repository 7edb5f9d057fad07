/*
 * Builds the activation code screen and keeps the typed code in Code, which both the Continue
 * button and ValidateCode read. CreateElementSections stores the input element so
 * UpdateFastTrackValidationErrorMessage can put an error under it later. Before the sections are
 * built, that call does nothing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Authentication.Registration;
using Bellalin.Mobile.Models.User;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    /// <summary>
    /// The activation code screen: section 0 the code field and continue, section 1 the way to
    /// register without a code, section 2 help.
    /// </summary>
    public class FastTrackRegistrationOperation : RegistrationFormOperation<FastTrackRegistrationOperationModel>, IFastTrackRegistrationOperation
    {
        private readonly IUserRegistrationBehavior _registrationBehavior;
        private ElementTextInputViewModel _codeInput;

        public FastTrackRegistrationOperation(IUserRegistrationBehavior registrationBehavior, IRegistrationResources resources) : base(resources)
        {
            _registrationBehavior = registrationBehavior;
        }

        public string Code { get; set; }

        public override IList<ElementSectionViewModel> CreateElementSections(FastTrackRegistrationOperationModel model)
        {
            // The input starts from the current Code, so rebuilding the sections keeps what was
            // typed. Each change is written back to Code.
            _codeInput = Field(Resources.ActivationCode, Resources.ActivationCodeHint, text => Code = text, Code);
            // The Continue lambda reads Code when tapped, not when built, so the model's
            // validation callback receives the latest text.
            return new List<ElementSectionViewModel>
            {
                Section("FastTrackCode", new ElementTextViewModel(Resources.EnterActivationCode, ElementTextStyle.Heading1),
                    new ElementTextViewModel(Resources.ActivationCodeInfo, ElementTextStyle.Body), _codeInput,
                    Button(Resources.Continue, () => model.ValidateFastTrackCodeAction(Code))),
                Section("FastTrackRegister", Button(Resources.NoActivationCode, model.RegisterFastTrackAction, CallToActionStyleType.Link)),
                Section("FastTrackHelp", Button(Resources.StartHelpJourney, model.StartHelpJourneyAction, CallToActionStyleType.Link))
            };
        }

        /// <summary>
        /// Validates the same Code directly through the registration behaviour, apart from the
        /// model's callback.
        /// </summary>
        public Task<UserRegistrationCodeValidationStatus> ValidateCode() => _registrationBehavior.ValidateActivationCode(Code);

        public void UpdateFastTrackValidationErrorMessage(string message)
        {
            if (_codeInput != null)
                _codeInput.ErrorText = message;
        }
    }
}
