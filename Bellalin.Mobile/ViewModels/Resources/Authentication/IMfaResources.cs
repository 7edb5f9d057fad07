/*
 * Declares every text the two-step verification screens read. They cover entering a number and a
 * code, code errors and timing messages, help pages, the settings screen, trusted devices,
 * deactivation, expired tokens and server maintenance. Every member is a read-only string.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Authentication
{
    public interface IMfaResources
    {
        /// <summary>
        /// There are three EnterVerificationCode bodies: one for a shown number, one for a masked
        /// number and one for an unknown number. The caller chooses which to display.
        /// </summary>
        string CodeNotReceived { get; }

        string EnterNumberBody { get; }

        string EnterNumberHeader { get; }

        string EnterVerificationCodeBody { get; }

        string EnterVerificationCodeMaskedBody { get; }

        string EnterVerificationCodeUnknownNumberBody { get; }

        string EnterVerificationCodeHeader { get; }

        /// <summary>
        /// The singular and plural units are separate members, so the caller picks one by count,
        /// for example Minute for 1 and Minutes for 5.
        /// </summary>
        string Minute { get; }

        string Minutes { get; }

        string SetupLater { get; }

        string MobileNumber { get; }

        string NeedHelp { get; }

        string RequestCodeNow { get; }

        string RequestCodeShortly { get; }

        string Second { get; }

        string Seconds { get; }

        string Title { get; }

        /// <summary>
        /// Titles for the settings and deactivation screens, kept apart from the Title that the
        /// login flow uses.
        /// </summary>
        string MfaSettingsTitle { get; }

        string MfaDeactivationTitle { get; }

        string MfaSettingsWhyMfa { get; }

        string VerificationCode { get; }

        string WhyMfaBody { get; }

        string WhyMfaHeader { get; }

        string WhatIsMfaBody { get; }

        string WhatIsMfaHeader { get; }

        string Next { get; }

        string Submit { get; }

        string Continue { get; }

        string Change { get; }

        string BackToSettings { get; }

        string OpenDashboard { get; }

        string ReturnToDashboard { get; }

        string Done { get; }

        string SuccessHeading { get; }

        string SuccessBody { get; }

        /// <summary>
        /// There are two system-error bodies, one for activation at login and one for activation
        /// from settings, under a single heading.
        /// </summary>
        string SystemErrorHeading { get; }

        string SystemErrorBodyAtLoginActivation { get; }

        string SystemErrorBodyAtSettingsActivation { get; }

        string UnknownErrorHeading { get; }

        string UnknownErrorBody { get; }

        string SubmittingCode { get; }

        /// <summary>
        /// Help headings and bodies are paired by their number word: One to Three for activation
        /// and One to Five for login.
        /// </summary>
        string ActivationHelpHeadingOne { get; }

        string ActivationHelpHeadingTwo { get; }

        string ActivationHelpHeadingThree { get; }

        string ActivationHelpBodyOne { get; }

        string ActivationHelpBodyTwo { get; }

        string ActivationHelpBodyThree { get; }

        string LoginHelpHeadingOne { get; }

        string LoginHelpHeadingTwo { get; }

        string LoginHelpHeadingThree { get; }

        string LoginHelpHeadingFour { get; }

        string LoginHelpHeadingFive { get; }

        string LoginHelpBodyOne { get; }

        string LoginHelpBodyTwo { get; }

        string LoginHelpBodyThree { get; }

        string LoginHelpBodyFour { get; }

        string LoginHelpBodyFive { get; }

        string LoginHelpPhoneNumber { get; }

        /// <summary>
        /// Code-entry failures: a wrong format, a wrong or expired code, an expired login token and
        /// a general technical issue.
        /// </summary>
        string InvalidMfaCodeFormat { get; }

        string MfaCodeIncorrectOrExpired { get; }

        string MfaLoginTokenExpired { get; }

        string TechnicalIssue { get; }

        string RequestAndSubmitCode { get; }

        string RequestNewCodeMessage { get; }

        string ErrorMessageTitle { get; }

        /// <summary>
        /// Timing messages for asking for a new code too soon, with and without a try-again
        /// variant.
        /// </summary>
        string TooSoonSinceLastCodeMessage { get; }

        string VerificationCodeExpired { get; }

        string ForgottenDetailsTitle { get; }

        string EnterValidMobileDetails { get; }

        string RanIntoProblemTitle { get; }

        string WaitAndRequestCodeMessage { get; }

        string UpdateSecuritySettingsMessage { get; }

        string TooSoonSinceLastCodeTryAgainMessage { get; }

        string TryAgainMessage { get; }

        string TrustedDeviceCheckBoxMessage { get; }

        string TrustDeviceAtLoginErrorMessage { get; }

        string HowItWorks { get; }

        string HowItWorksPopupBody { get; }

        /// <summary>
        /// Settings-screen states: loading, a connection error with a retry text, and a technical
        /// error.
        /// </summary>
        string LoadingSettings { get; }

        string SettingsConnectionErrorHeading { get; }

        string SettingsConnectionErrorBody { get; }

        string SettingsConnectionErrorTryAgain { get; }

        string SettingsTechnicalErrorHeading { get; }

        string SettingsTechnicalErrorBody { get; }

        /// <summary>
        /// This member and TrustedDevicesListLastLoginFormat are named as format strings; their
        /// placeholders are defined by the text itself.
        /// </summary>
        string SettingsChangeNumberFormat { get; }

        /// <summary>
        /// Texts for changing the number. There is no in-app flow for this; the texts give contact
        /// days and hours instead.
        /// </summary>
        string ChangeNumberTitle { get; }

        string ChangeNumberDescription { get; }

        string ChangeNumberContact { get; }

        string ChangeNumberContactDays { get; }

        string ChangeNumberContactHours { get; }

        string DeactivationHeader { get; }

        string DeactivationBody { get; }

        string TrustThisDeviceButtonTitle { get; }

        string TrustThisDeviceHeading { get; }

        string TrustThisDeviceSubHeading { get; }

        /// <summary>
        /// Texts for the trusted devices list, its current-device label and its remove confirmation
        /// with a warning.
        /// </summary>
        string TrustedDevicesListErrorHeading { get; }

        string TrustedDevicesListErrorSubHeading { get; }

        string TrustedDevicesListRemoveButton { get; }

        string TrustedDevicesListCurrentDeviceLabel { get; }

        string TrustedDevicesListLastLoginFormat { get; }

        string RemoveTrustedDeviceConfirmationTitle { get; }

        string RemoveTrustedDeviceConfirmationBody { get; }

        string RemoveTrustedDeviceConfirmationWarning { get; }

        string DeactivationSuccessBody { get; }

        string DeactivationUnknownErrorHeading { get; }

        string DeactivationUnknownErrorBody { get; }

        /// <summary>
        /// Texts for an expired token, used as its retry label, its message and the alert heading
        /// named TokenExpiredAlertTile.
        /// </summary>
        string TokenExpiredTryAgain { get; }

        string TokenExpiredMessage { get; }

        string TokenExpiredAlertTile { get; }

        /// <summary>
        /// Heading and body for a server that is under maintenance.
        /// </summary>
        string ServerUnderMaintenanceErrorTitle { get; }

        string ServerUnderMaintenanceErrorBody { get; }
    }
}
