/*
 * Implements IRegistrationResources by forwarding each property to a static string resource. The
 * properties are expression-bodied, so each read fetches the value again and nothing is cached
 * here. Almost every property reads AuthenticationStringResources; SetupYourAccountDescription is
 * the single exception and reads a different resource class.
 */
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using AuthenticationStringResources = Bellalin.Mobile.ViewModels.Resources.Authentication.AuthenticationStringResources;

namespace SolsaVia.Core.ViewModels.Account
{
    /// <summary>
    /// Holds no fields or state, so any instance returns whatever the static resources return at
    /// the moment of the read.
    /// </summary>
    public class AppRegistrationResources : IRegistrationResources
    {
        /// <summary>
        /// Each property name matches the resource member it reads, except Continue, so renaming a
        /// resource member means changing the matching line here as well.
        /// </summary>
        public string Account => AuthenticationStringResources.Account;

        public string ActivationCode => AuthenticationStringResources.ActivationCode;

        public string ActivationCodeHint => AuthenticationStringResources.ActivationCodeHint;

        public string ActivationCodeInfo => AuthenticationStringResources.ActivationCodeInfo;

        public string AuthenticationGenericErrorMessage => AuthenticationStringResources.AuthenticationGenericErrorMessage;

        public string ConfirmPasswordPlaceholder => AuthenticationStringResources.ConfirmPasswordPlaceholder;

        public string CreateAccount => AuthenticationStringResources.CreateAccount;

        public string EmailPlaceholder => AuthenticationStringResources.EmailPlaceholder;

        public string EnterActivationCode => AuthenticationStringResources.EnterActivationCode;

        public string FirstName => AuthenticationStringResources.FirstName;

        public string FirstNamePlaceholder => AuthenticationStringResources.FirstNamePlaceholder;

        public string GettingCustomerDetailsProgressMessage => AuthenticationStringResources.GettingCustomerDetailsProgressMessage;

        public string LastName => AuthenticationStringResources.LastName;

        public string LastNamePlaceholder => AuthenticationStringResources.LastNamePlaceholder;

        public string LoggingInProgressMessage => AuthenticationStringResources.LoggingInProgressMessage;

        public string Login => AuthenticationStringResources.Login;

        public string NoActivationCode => AuthenticationStringResources.NoActivationCode;

        public string NoNetworkErrorMessage => AuthenticationStringResources.NoNetworkErrorMessage;

        public string EnterPassword => AuthenticationStringResources.EnterPassword;

        public string RegisteringUser => AuthenticationStringResources.RegisteringUser;

        public string Registration => AuthenticationStringResources.Registration;

        public string Register => AuthenticationStringResources.Register;

        public string RegistrationAccountExistsErrorMessage => AuthenticationStringResources.RegistrationAccountExistsErrorMessage;

        public string RegistrationGdpr => AuthenticationStringResources.RegistrationGdpr;

        public string RegistrationGoToLoginPopupButton => AuthenticationStringResources.RegistrationGoToLoginPopupButton;

        public string RegistrationIntro => AuthenticationStringResources.RegistrationIntro;

        public string RegistrationPasswordMismatchErrorMessage => AuthenticationStringResources.RegistrationPasswordMismatchErrorMessage;

        public string RegistrationUsernameErrorMessage => AuthenticationStringResources.RegistrationUsernameErrorMessage;

        public string StartHelpJourney => AuthenticationStringResources.StartHelpJourney;

        public string WelcomeMessage => AuthenticationStringResources.WelcomeMessage;

        public string SetupYourAccount => AuthenticationStringResources.SetupYourAccount;

        /// <summary>
        /// The only property not read from AuthenticationStringResources: it comes from
        /// AccountStrings under StringResources, so changing this text means editing that resource
        /// set instead.
        /// </summary>
        public string SetupYourAccountDescription => StringResources.AccountStrings.SetupYourAccountDescription;

        public string CreateUsername => AuthenticationStringResources.CreateUsername;

        public string CreateUsernameDescription => AuthenticationStringResources.CreateUsernameDescription;

        public string EnterYourEmailAddress => AuthenticationStringResources.EnterYourEmailAddress;

        public string ConfirmYourEmailAddress => AuthenticationStringResources.ConfirmYourEmailAddress;

        public string ConfirmUsername => AuthenticationStringResources.ConfirmUsername;

        public string CreateSecurePassword => AuthenticationStringResources.CreateSecurePassword;

        /// <summary>
        /// Returned as the raw format string; no placeholders are filled in here, so any formatting
        /// is left to the caller.
        /// </summary>
        public string TermsAndConditionsFormat => AuthenticationStringResources.TermsAndConditionsFormat;

        public string TermsAndConditionsWorkplace => AuthenticationStringResources.TermsAndConditionsWorkplace;

        public string TermsOfUse => AuthenticationStringResources.TermsOfUse;

        public string PrivacyPolicy => AuthenticationStringResources.PrivacyPolicy;

        public string PrivacyNotice => AuthenticationStringResources.PrivacyNotice;

        /// <summary>
        /// The only property whose resource member has a different name: Continue reads
        /// ContinueJourney.
        /// </summary>
        public string Continue => AuthenticationStringResources.ContinueJourney;

        public string EmailErrorMessage => AuthenticationStringResources.EmailErrorMessage;

        public string ConfirmEmailErrorMessage => AuthenticationStringResources.ConfirmEmailErrorMessage;

        public string AboutYou => AuthenticationStringResources.AboutYou;

        public string AboutYouDescription => AuthenticationStringResources.AboutYouDescription;

        public string BirthDate => AuthenticationStringResources.BirthDate;

        public string BirthDateDescription => AuthenticationStringResources.BirthDateDescription;

        public string BirthDatePlaceholder => AuthenticationStringResources.BirthDatePlaceholder;

        public string Postcode => AuthenticationStringResources.Postcode;

        public string PostcodeDescription => AuthenticationStringResources.PostcodeDescription;

        public string PostcodePlaceholder => AuthenticationStringResources.PostcodePlaceholder;

        public string PolicyNumber => AuthenticationStringResources.PolicyNumber;

        public string PolicyNumberErrorMessage => AuthenticationStringResources.PolicyNumberErrorMessage;

        public string WhatIsPolicyNumber => AuthenticationStringResources.WhatIsPolicyNumber;

        public string EnterYourPolicyNumber => AuthenticationStringResources.EnterYourPolicyNumber;

        public string FinallyLetsFindYourPolicy => AuthenticationStringResources.FinallyLetsFindYourPolicy;

        public string FinallyLetsFindYourPolicyDescription => AuthenticationStringResources.FinallyLetsFindYourPolicyDescription;

        public string FindOutMoreHere => AuthenticationStringResources.FindOutMoreHere;

        public string OptInMessage => AuthenticationStringResources.OptInMessage;
    }
}
