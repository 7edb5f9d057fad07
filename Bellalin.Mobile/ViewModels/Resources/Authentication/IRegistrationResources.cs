/*
 * Declares the read-only texts of account registration and its nearby login steps. They cover
 * activation codes, progress and error messages, the account setup steps for username, email and
 * password, the terms and privacy documents, personal details and the final policy lookup.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Authentication
{
    public interface IRegistrationResources
    {
        /// <summary>
        /// The activation code has a label, a hint and an info text, plus an enter prompt and a
        /// no-code text further down.
        /// </summary>
        string Account { get; }

        string ActivationCode { get; }

        string ActivationCodeHint { get; }

        string ActivationCodeInfo { get; }

        string AuthenticationGenericErrorMessage { get; }

        string ConfirmPasswordPlaceholder { get; }

        string CreateAccount { get; }

        string EmailPlaceholder { get; }

        string EnterActivationCode { get; }

        string FirstName { get; }

        string FirstNamePlaceholder { get; }

        /// <summary>
        /// Progress messages, shown while fetching customer details, logging in and registering.
        /// </summary>
        string GettingCustomerDetailsProgressMessage { get; }

        string LastName { get; }

        string LastNamePlaceholder { get; }

        string LoggingInProgressMessage { get; }

        string Login { get; }

        string NoActivationCode { get; }

        string NoNetworkErrorMessage { get; }

        string EnterPassword { get; }

        string RegisteringUser { get; }

        string Registration { get; }

        string Register { get; }

        /// <summary>
        /// Registration errors: an existing account, mismatched passwords and a bad username. The
        /// email errors come later.
        /// </summary>
        string RegistrationAccountExistsErrorMessage { get; }

        string RegistrationGdpr { get; }

        string RegistrationGoToLoginPopupButton { get; }

        string RegistrationIntro { get; }

        string RegistrationPasswordMismatchErrorMessage { get; }

        string RegistrationUsernameErrorMessage { get; }

        string StartHelpJourney { get; }

        string WelcomeMessage { get; }

        /// <summary>
        /// Each setup step has a heading and a description text, such as SetupYourAccount and
        /// CreateUsername.
        /// </summary>
        string SetupYourAccount { get; }

        string SetupYourAccountDescription { get; }

        string CreateUsername { get; }

        string CreateUsernameDescription { get; }

        string EnterYourEmailAddress { get; }

        string ConfirmYourEmailAddress { get; }

        string ConfirmUsername { get; }

        string CreateSecurePassword { get; }

        /// <summary>
        /// The terms line is a format, and TermsOfUse, PrivacyPolicy and PrivacyNotice are the
        /// document names that can go into it.
        /// </summary>
        string TermsAndConditionsFormat { get; }

        string TermsAndConditionsWorkplace { get; }

        string TermsOfUse { get; }

        string PrivacyPolicy { get; }

        string PrivacyNotice { get; }

        string Continue { get; }

        string EmailErrorMessage { get; }

        string ConfirmEmailErrorMessage { get; }

        string AboutYou { get; }

        string AboutYouDescription { get; }

        /// <summary>
        /// Each personal detail has its own label, description and placeholder: birth date here and
        /// postcode below.
        /// </summary>
        string BirthDate { get; }

        string BirthDateDescription { get; }

        string BirthDatePlaceholder { get; }

        string Postcode { get; }

        string PostcodeDescription { get; }

        string PostcodePlaceholder { get; }

        /// <summary>
        /// The policy number has a label, an error, an explanation prompt and an entry prompt.
        /// </summary>
        string PolicyNumber { get; }

        string PolicyNumberErrorMessage { get; }

        string WhatIsPolicyNumber { get; }

        string EnterYourPolicyNumber { get; }

        string FinallyLetsFindYourPolicy { get; }

        string FinallyLetsFindYourPolicyDescription { get; }

        string FindOutMoreHere { get; }

        string OptInMessage { get; }
    }
}
