/*
 * Builds the policy-number step with the shared RegistrationFormOperation helpers and keeps the
 * model for Register to use later. Typed text is trimmed as it arrives and seeds the field again
 * on a rebuild. Register passes a required-field error only when the number is empty, runs the
 * continue callback, then hands whatever status RegisterPolicy returns to OnPolicyValidation. The
 * model's handler therefore decides both success and failure.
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
    /// Last self-registration step (registered as "RegistrationFindYourPolicyOperation"): section 0
    /// the policy number and where to find it, section 1 register and help. Register checks the
    /// policy against the guest user's details and registers the account (OnPolicyValidation).
    /// </summary>
    public class RegistrationFindYourPolicyOperation : RegistrationFormOperation<RegistrationOperationModel>
    {
        public const string RegistrationName = "RegistrationFindYourPolicyOperation";

        private readonly IUserRegistrationBehavior _registrationBehavior;
        private RegistrationOperationModel _model;
        private ElementTextInputViewModel _policyNumber;
        private string _policyNumberText;

        public RegistrationFindYourPolicyOperation(IUserRegistrationBehavior registrationBehavior, IRegistrationResources resources) : base(resources)
        {
            _registrationBehavior = registrationBehavior;
        }

        public override IList<ElementSectionViewModel> CreateElementSections(RegistrationOperationModel model)
        {
            // Register reads this later, so it must be stored before the button is tapped.
            _model = model;
            // The setter trims, so "  AB12 " is stored as "AB12" and an all-space entry becomes
            // empty.
            _policyNumber = Field(Resources.PolicyNumber, Resources.EnterYourPolicyNumber, t => _policyNumberText = t?.Trim(), _policyNumberText);
            return new List<ElementSectionViewModel>
            {
                Section("RegistrationFindYourPolicy", new ElementTextViewModel(Resources.FinallyLetsFindYourPolicy, ElementTextStyle.Heading1),
                    new ElementTextViewModel(Resources.FinallyLetsFindYourPolicyDescription, ElementTextStyle.Body), _policyNumber,
                    Link(Resources.WhatIsPolicyNumber, model.PolicyNumberHelpAction)),
                Section("RegistrationFindYourPolicyActions", Button(Resources.Register, Register),
                    model.NeedHelpAction == null ? null : new ElementActionViewModel(model.NeedHelpAction, CallToActionStyleType.Link, Resources.StartHelpJourney))
            };
        }

        private async Task Register()
        {
            // When Check returns false, neither the callback nor the server call runs.
            if (!Check((_policyNumber, string.IsNullOrEmpty(_policyNumberText) ? Resources.PolicyNumberErrorMessage : null)))
                return;
            if (_model.ContinueCallbackAction != null)
                await _model.ContinueCallbackAction();
            // OnPolicyValidation is awaited with whatever status comes back; this operation does
            // not branch on it.
            var status = await _registrationBehavior.RegisterPolicy(_policyNumberText);
            await _model.OnPolicyValidation(status);
        }
    }
}
