/*
 * Supplies the multi-factor authentication screen texts behind the IMfaResources interface. Almost
 * every property forwards to a static property of the generated MfaStringResources class. That
 * getter calls ResourceManager.GetString with a fixed key and the class's Culture override, and
 * while the override is unset the lookup uses the current UI culture. No value is stored here, so
 * each read is a fresh lookup that reflects the culture in force at that moment. Four generic
 * button labels come from CommonStrings instead, and three help properties are virtual so a
 * subclass can replace them.
 */
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace SolsaVia.Core.ViewModels.Resources.Authentication
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of screens and never holds an outdated
    /// text.
    /// </summary>
    public class MfaResources : IMfaResources
    {
        /// <summary>
        /// Each forwarding getter passes through whatever GetString yields. When the key is absent
        /// from every culture searched, that result is null, so a missing resource shows up as a
        /// null string where it is bound rather than as an error here.
        /// </summary>
        public string CodeNotReceived => MfaStringResources.CodeNotReceived;

        public string EnterNumberBody => MfaStringResources.EnterNumberBody;

        public string EnterNumberHeader => MfaStringResources.EnterNumberHeader;


        /// <summary>
        /// The verification-code screen has three body variants (plain, masked and unknown-number);
        /// this class only exposes them, and the caller chooses which one applies.
        /// </summary>
        public string EnterVerificationCodeBody => MfaStringResources.EnterVerificationCodeBody;

        public string EnterVerificationCodeMaskedBody => MfaStringResources.EnterVerificationCodeMaskedBody;

        public string EnterVerificationCodeUnknownNumberBody => MfaStringResources.EnterVerificationCodeUnknownNumberBody;


        public string EnterVerificationCodeHeader => MfaStringResources.EnterVerificationCodeHeader;

        /// <summary>
        /// Singular and plural unit words are separate entries, and no count-based choice is made
        /// here, so the caller must pick Minute or Minutes, and Second or Seconds, itself.
        /// </summary>
        public string Minute => MfaStringResources.Minute;

        public string Minutes => MfaStringResources.Minutes;

        public string SetupLater => MfaStringResources.SetupLater;

        public string MobileNumber => MfaStringResources.MobileNumber;

        public string NeedHelp => MfaStringResources.NeedHelp;

        public string RequestCodeNow => MfaStringResources.RequestCodeNow;

        public string RequestCodeShortly => MfaStringResources.RequestCodeShortly;

        public string Second => MfaStringResources.Second;

        public string Seconds => MfaStringResources.Seconds;

        public string Title => MfaStringResources.Title;

        public string MfaSettingsTitle => MfaStringResources.MfaSettingsTitle;

        public string MfaDeactivationTitle => MfaStringResources.MfaDeactivationTitle;

        public string MfaSettingsWhyMfa => MfaStringResources.MfaSettingsWhyMfa;

        public string VerificationCode => MfaStringResources.VerificationCode;

        public string WhyMfaBody => MfaStringResources.WhyMfaBody;

        public string WhyMfaHeader => MfaStringResources.WhyMfaHeader;

        public string WhatIsMfaBody => MfaStringResources.WhatIsMfaBody;

        public string WhatIsMfaHeader => MfaStringResources.WhatIsMfaHeader;

        /// <summary>
        /// These four come from CommonStrings rather than MfaStringResources, so they change only
        /// with that shared resource and not with edits to the MFA resource file.
        /// </summary>
        public string Next => CommonStrings.Next;

        public string Submit => CommonStrings.Submit;

        public string Continue => CommonStrings.Continue;

        public string Change => CommonStrings.Change;

        public string BackToSettings => MfaStringResources.BackToSettings;

        public string OpenDashboard => MfaStringResources.OpenDashboard;

        public string ReturnToDashboard => MfaStringResources.ReturnToDashboard;

        public string Done => MfaStringResources.Done;

        public string SuccessHeading => MfaStringResources.SuccessHeading;

        public string SuccessBody => MfaStringResources.SuccessBody;

        public string SystemErrorHeading => MfaStringResources.SystemErrorHeading;

        /// <summary>
        /// The two system-error bodies differ by where activation started, login or settings, and
        /// both share SystemErrorHeading.
        /// </summary>
        public string SystemErrorBodyAtLoginActivation => MfaStringResources.SystemErrorBodyAtLoginActivation;

        public string SystemErrorBodyAtSettingsActivation => MfaStringResources.SystemErrorBodyAtSettingsActivation;

        public string UnknownErrorHeading => MfaStringResources.UnknownErrorHeading;

        public string UnknownErrorBody => MfaStringResources.UnknownErrorBody;

        public string SubmittingCode => MfaStringResources.SubmittingCode;

        /// <summary>
        /// Activation help has three heading and body pairs and login help has five, told apart
        /// only by the number word in the name. Adding an entry needs a new resource key, a new
        /// MfaStringResources property and a new property here.
        /// </summary>
        public string ActivationHelpHeadingOne => MfaStringResources.ActivationHelpHeadingOne;

        public string ActivationHelpHeadingTwo => MfaStringResources.ActivationHelpHeadingTwo;

        public string ActivationHelpHeadingThree => MfaStringResources.ActivationHelpHeadingThree;

        public string ActivationHelpBodyOne => MfaStringResources.ActivationHelpBodyOne;

        public string ActivationHelpBodyTwo => MfaStringResources.ActivationHelpBodyTwo;

        public string ActivationHelpBodyThree => MfaStringResources.ActivationHelpBodyThree;

        public string LoginHelpHeadingOne => MfaStringResources.LoginHelpHeadingOne;

        public string LoginHelpHeadingTwo => MfaStringResources.LoginHelpHeadingTwo;

        public string LoginHelpHeadingThree => MfaStringResources.LoginHelpHeadingThree;

        public string LoginHelpHeadingFour => MfaStringResources.LoginHelpHeadingFour;

        public string LoginHelpHeadingFive => MfaStringResources.LoginHelpHeadingFive;

        public string LoginHelpBodyOne => MfaStringResources.LoginHelpBodyOne;

        /// <summary>
        /// Virtual, as are LoginHelpBodyFive and LoginHelpPhoneNumber, so a subclass can swap these
        /// help texts while inheriting every other string; the remaining properties cannot be
        /// replaced this way.
        /// </summary>
        public virtual string LoginHelpBodyTwo => MfaStringResources.LoginHelpBodyTwo;

        public string LoginHelpBodyThree => MfaStringResources.LoginHelpBodyThree;

        public string LoginHelpBodyFour => MfaStringResources.LoginHelpBodyFour;

        public virtual string LoginHelpBodyFive => MfaStringResources.LoginHelpBodyFive;

        /// <summary>
        /// An override takes effect only for callers that read through this instance; code that
        /// reads MfaStringResources directly still gets the resource value.
        /// </summary>
        public virtual string LoginHelpPhoneNumber => MfaStringResources.LoginHelpPhoneNumber;

        public string InvalidMfaCodeFormat => MfaStringResources.InvalidMfaCodeFormat;

        public string MfaCodeIncorrectOrExpired => MfaStringResources.MfaCodeIncorrectOrExpired;

        /// <summary>
        /// Kept apart from the TokenExpired entries further down; each property reads its own key,
        /// so editing one text leaves the others unchanged.
        /// </summary>
        public string MfaLoginTokenExpired => MfaStringResources.MfaLoginTokenExpired;

        public string TechnicalIssue => MfaStringResources.TechnicalIssue;

        public string RequestAndSubmitCode => MfaStringResources.RequestAndSubmitCode;

        public string RequestNewCodeMessage => MfaStringResources.RequestNewCodeMessage;

        public string ErrorMessageTitle => MfaStringResources.ErrorMessageTitle;

        public string TooSoonSinceLastCodeMessage => MfaStringResources.TooSoonSinceLastCodeMessage;

        public string VerificationCodeExpired => MfaStringResources.VerificationCodeExpired;

        public string ForgottenDetailsTitle => MfaStringResources.ForgottenDetailsTitle;

        public string EnterValidMobileDetails => MfaStringResources.EnterValidMobileDetails;

        public string RanIntoProblemTitle => MfaStringResources.RanIntoProblemTitle;

        public string WaitAndRequestCodeMessage => MfaStringResources.WaitAndRequestCodeMessage;

        public string UpdateSecuritySettingsMessage => MfaStringResources.UpdateSecuritySettingsMessage;

        public string TooSoonSinceLastCodeTryAgainMessage => MfaStringResources.TooSoonSinceLastCodeTryAgainMessage;

        public string TryAgainMessage => MfaStringResources.TryAgainMessage;

        public string TrustedDeviceCheckBoxMessage => MfaStringResources.TrustedDeviceCheckBoxMessage;

        public string TrustDeviceAtLoginErrorMessage => MfaStringResources.TrustDeviceAtLoginErrorMessage;

        public string HowItWorks => MfaStringResources.HowItWorks;

        public string HowItWorksPopupBody => MfaStringResources.HowItWorksPopupBody;

        /// <summary>
        /// These settings-screen entries cover a loading text plus separate connection-error and
        /// technical-error sets, and only the connection set has its own retry label.
        /// </summary>
        public string LoadingSettings => MfaStringResources.LoadingSettings;

        public string SettingsConnectionErrorHeading => MfaStringResources.SettingsConnectionErrorHeading;

        public string SettingsConnectionErrorBody => MfaStringResources.SettingsConnectionErrorBody;

        public string SettingsConnectionErrorTryAgain => MfaStringResources.SettingsConnectionErrorTryAgain;

        public string SettingsTechnicalErrorHeading => MfaStringResources.SettingsTechnicalErrorHeading;

        public string SettingsTechnicalErrorBody => MfaStringResources.SettingsTechnicalErrorBody;

        /// <summary>
        /// Like TrustedDevicesListLastLoginFormat, this is returned raw, so any placeholders in the
        /// text are left for the caller to fill.
        /// </summary>
        public string SettingsChangeNumberFormat => MfaStringResources.SettingsChangeNumberFormat;

        public string ChangeNumberTitle => MfaStringResources.ChangeNumberTitle;

        public string ChangeNumberDescription => MfaStringResources.ChangeNumberDescription;

        public string ChangeNumberContact => MfaStringResources.ChangeNumberContact;

        public string ChangeNumberContactDays => MfaStringResources.ChangeNumberContactDays;

        public string ChangeNumberContactHours => MfaStringResources.ChangeNumberContactHours;

        public string DeactivationHeader => MfaStringResources.DeactivationHeader;

        public string DeactivationBody => MfaStringResources.DeactivationBody;

        public string TrustThisDeviceButtonTitle => MfaStringResources.TrustThisDeviceButtonTitle;

        public string TrustThisDeviceHeading => MfaStringResources.TrustThisDeviceHeading;

        public string TrustThisDeviceSubHeading => MfaStringResources.TrustThisDeviceSubHeading;

        public string TrustedDevicesListErrorHeading => MfaStringResources.TrustedDevicesListErrorHeading;

        public string TrustedDevicesListErrorSubHeading => MfaStringResources.TrustedDevicesListErrorSubHeading;

        public string TrustedDevicesListRemoveButton => MfaStringResources.TrustedDevicesListRemoveButton;

        public string TrustedDevicesListCurrentDeviceLabel => MfaStringResources.TrustedDevicesListCurrentDeviceLabel;

        public string TrustedDevicesListLastLoginFormat => MfaStringResources.TrustedDevicesListLastLoginFormat;

        public string RemoveTrustedDeviceConfirmationTitle => MfaStringResources.RemoveTrustedDeviceConfirmationTitle;

        public string RemoveTrustedDeviceConfirmationBody => MfaStringResources.RemoveTrustedDeviceConfirmationBody;

        public string RemoveTrustedDeviceConfirmationWarning => MfaStringResources.RemoveTrustedDeviceConfirmationWarning;

        public string DeactivationSuccessBody => MfaStringResources.DeactivationSuccessBody;

        public string DeactivationUnknownErrorHeading => MfaStringResources.DeactivationUnknownErrorHeading;

        public string DeactivationUnknownErrorBody => MfaStringResources.DeactivationUnknownErrorBody;

        public string TokenExpiredTryAgain => MfaStringResources.TokenExpiredTryAgain;

        public string TokenExpiredMessage => MfaStringResources.TokenExpiredMessage;

        /// <summary>
        /// The name stands as it is in the resource key, and renaming only this property breaks its
        /// implicit implementation of the IMfaResources member.
        /// </summary>
        public string TokenExpiredAlertTile => MfaStringResources.TokenExpiredAlertTile;

        /// <summary>
        /// These two drop the Mfa prefix of the keys they read, MfaServerUnderMaintenanceErrorTitle
        /// and MfaServerUnderMaintenanceErrorBody, so a search for the key name will not find the
        /// property.
        /// </summary>
        public string ServerUnderMaintenanceErrorTitle => MfaStringResources.MfaServerUnderMaintenanceErrorTitle;

        public string ServerUnderMaintenanceErrorBody => MfaStringResources.MfaServerUnderMaintenanceErrorBody;
    }
}
