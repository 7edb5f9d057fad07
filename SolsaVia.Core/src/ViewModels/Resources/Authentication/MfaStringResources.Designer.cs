namespace SolsaVia.Core.ViewModels.Resources.Authentication {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MfaStringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MfaStringResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SolsaVia.Core.ViewModels.Resources.Authentication.MfaStringResources", typeof(MfaStringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        internal static string MfaSettingsTitle {
            get {
                return ResourceManager.GetString("MfaSettingsTitle", resourceCulture);
            }
        }
        
        internal static string MfaDeactivationTitle {
            get {
                return ResourceManager.GetString("MfaDeactivationTitle", resourceCulture);
            }
        }
        
        internal static string MfaSettingsWhyMfa {
            get {
                return ResourceManager.GetString("MfaSettingsWhyMfa", resourceCulture);
            }
        }
        
        internal static string EnterNumberHeader {
            get {
                return ResourceManager.GetString("EnterNumberHeader", resourceCulture);
            }
        }
        
        internal static string EnterNumberBody {
            get {
                return ResourceManager.GetString("EnterNumberBody", resourceCulture);
            }
        }
        
        internal static string MobileNumber {
            get {
                return ResourceManager.GetString("MobileNumber", resourceCulture);
            }
        }
        
        internal static string SetupLater {
            get {
                return ResourceManager.GetString("SetupLater", resourceCulture);
            }
        }
        
        internal static string WhatIsMfaHeader {
            get {
                return ResourceManager.GetString("WhatIsMfaHeader", resourceCulture);
            }
        }
        
        internal static string WhatIsMfaBody {
            get {
                return ResourceManager.GetString("WhatIsMfaBody", resourceCulture);
            }
        }
        
        internal static string WhyMfaHeader {
            get {
                return ResourceManager.GetString("WhyMfaHeader", resourceCulture);
            }
        }
        
        internal static string WhyMfaBody {
            get {
                return ResourceManager.GetString("WhyMfaBody", resourceCulture);
            }
        }
        
        internal static string EnterVerificationCodeHeader {
            get {
                return ResourceManager.GetString("EnterVerificationCodeHeader", resourceCulture);
            }
        }
        
        internal static string EnterVerificationCodeBody {
            get {
                return ResourceManager.GetString("EnterVerificationCodeBody", resourceCulture);
            }
        }
        
        internal static string VerificationCode {
            get {
                return ResourceManager.GetString("VerificationCode", resourceCulture);
            }
        }
        
        internal static string CodeNotReceived {
            get {
                return ResourceManager.GetString("CodeNotReceived", resourceCulture);
            }
        }
        
        internal static string RequestCodeShortly {
            get {
                return ResourceManager.GetString("RequestCodeShortly", resourceCulture);
            }
        }
        
        internal static string RequestCodeNow {
            get {
                return ResourceManager.GetString("RequestCodeNow", resourceCulture);
            }
        }
        
        internal static string NeedHelp {
            get {
                return ResourceManager.GetString("NeedHelp", resourceCulture);
            }
        }
        
        internal static string Minute {
            get {
                return ResourceManager.GetString("Minute", resourceCulture);
            }
        }
        
        internal static string Minutes {
            get {
                return ResourceManager.GetString("Minutes", resourceCulture);
            }
        }
        
        internal static string Second {
            get {
                return ResourceManager.GetString("Second", resourceCulture);
            }
        }
        
        internal static string Seconds {
            get {
                return ResourceManager.GetString("Seconds", resourceCulture);
            }
        }
        
        internal static string SystemErrorHeading {
            get {
                return ResourceManager.GetString("SystemErrorHeading", resourceCulture);
            }
        }
        
        internal static string SystemErrorBodyAtLoginActivation {
            get {
                return ResourceManager.GetString("SystemErrorBodyAtLoginActivation", resourceCulture);
            }
        }
        
        internal static string SystemErrorBodyAtSettingsActivation {
            get {
                return ResourceManager.GetString("SystemErrorBodyAtSettingsActivation", resourceCulture);
            }
        }
        
        internal static string UnknownErrorHeading {
            get {
                return ResourceManager.GetString("UnknownErrorHeading", resourceCulture);
            }
        }
        
        internal static string UnknownErrorBody {
            get {
                return ResourceManager.GetString("UnknownErrorBody", resourceCulture);
            }
        }
        
        internal static string BackToSettings {
            get {
                return ResourceManager.GetString("BackToSettings", resourceCulture);
            }
        }
        
        internal static string OpenDashboard {
            get {
                return ResourceManager.GetString("OpenDashboard", resourceCulture);
            }
        }
        
        internal static string ReturnToDashboard {
            get {
                return ResourceManager.GetString("ReturnToDashboard", resourceCulture);
            }
        }
        
        internal static string SuccessHeading {
            get {
                return ResourceManager.GetString("SuccessHeading", resourceCulture);
            }
        }
        
        internal static string SuccessBody {
            get {
                return ResourceManager.GetString("SuccessBody", resourceCulture);
            }
        }
        
        internal static string Done {
            get {
                return ResourceManager.GetString("Done", resourceCulture);
            }
        }
        
        internal static string EnterVerificationCodeMaskedBody {
            get {
                return ResourceManager.GetString("EnterVerificationCodeMaskedBody", resourceCulture);
            }
        }
        
        internal static string EnterVerificationCodeUnknownNumberBody {
            get {
                return ResourceManager.GetString("EnterVerificationCodeUnknownNumberBody", resourceCulture);
            }
        }
        
        internal static string SubmittingCode {
            get {
                return ResourceManager.GetString("SubmittingCode", resourceCulture);
            }
        }
        
        internal static string LoginHelpHeadingOne {
            get {
                return ResourceManager.GetString("LoginHelpHeadingOne", resourceCulture);
            }
        }
        
        internal static string LoginHelpHeadingTwo {
            get {
                return ResourceManager.GetString("LoginHelpHeadingTwo", resourceCulture);
            }
        }
        
        internal static string LoginHelpHeadingThree {
            get {
                return ResourceManager.GetString("LoginHelpHeadingThree", resourceCulture);
            }
        }
        
        internal static string LoginHelpHeadingFour {
            get {
                return ResourceManager.GetString("LoginHelpHeadingFour", resourceCulture);
            }
        }
        
        internal static string LoginHelpHeadingFive {
            get {
                return ResourceManager.GetString("LoginHelpHeadingFive", resourceCulture);
            }
        }
        
        internal static string LoginHelpBodyOne {
            get {
                return ResourceManager.GetString("LoginHelpBodyOne", resourceCulture);
            }
        }
        
        internal static string LoginHelpBodyTwo {
            get {
                return ResourceManager.GetString("LoginHelpBodyTwo", resourceCulture);
            }
        }
        
        internal static string LoginHelpBodyThree {
            get {
                return ResourceManager.GetString("LoginHelpBodyThree", resourceCulture);
            }
        }
        
        internal static string LoginHelpBodyFour {
            get {
                return ResourceManager.GetString("LoginHelpBodyFour", resourceCulture);
            }
        }
        
        internal static string LoginHelpBodyFive {
            get {
                return ResourceManager.GetString("LoginHelpBodyFive", resourceCulture);
            }
        }
        
        internal static string ActivationHelpHeadingOne {
            get {
                return ResourceManager.GetString("ActivationHelpHeadingOne", resourceCulture);
            }
        }
        
        internal static string ActivationHelpHeadingTwo {
            get {
                return ResourceManager.GetString("ActivationHelpHeadingTwo", resourceCulture);
            }
        }
        
        internal static string ActivationHelpHeadingThree {
            get {
                return ResourceManager.GetString("ActivationHelpHeadingThree", resourceCulture);
            }
        }
        
        internal static string ActivationHelpBodyOne {
            get {
                return ResourceManager.GetString("ActivationHelpBodyOne", resourceCulture);
            }
        }
        
        internal static string ActivationHelpBodyTwo {
            get {
                return ResourceManager.GetString("ActivationHelpBodyTwo", resourceCulture);
            }
        }
        
        internal static string ActivationHelpBodyThree {
            get {
                return ResourceManager.GetString("ActivationHelpBodyThree", resourceCulture);
            }
        }
        
        internal static string LoginHelpPhoneNumber {
            get {
                return ResourceManager.GetString("LoginHelpPhoneNumber", resourceCulture);
            }
        }
        
        internal static string InvalidMfaCodeFormat {
            get {
                return ResourceManager.GetString("InvalidMfaCodeFormat", resourceCulture);
            }
        }
        
        internal static string MfaCodeIncorrectOrExpired {
            get {
                return ResourceManager.GetString("MfaCodeIncorrectOrExpired", resourceCulture);
            }
        }
        
        internal static string MfaLoginTokenExpired {
            get {
                return ResourceManager.GetString("MfaLoginTokenExpired", resourceCulture);
            }
        }
        
        internal static string TechnicalIssue {
            get {
                return ResourceManager.GetString("TechnicalIssue", resourceCulture);
            }
        }
        
        internal static string RequestAndSubmitCode {
            get {
                return ResourceManager.GetString("RequestAndSubmitCode", resourceCulture);
            }
        }
        
        internal static string RequestNewCodeMessage {
            get {
                return ResourceManager.GetString("RequestNewCodeMessage", resourceCulture);
            }
        }
        
        internal static string TooSoonSinceLastCodeMessage {
            get {
                return ResourceManager.GetString("TooSoonSinceLastCodeMessage", resourceCulture);
            }
        }
        
        internal static string ErrorMessageTitle {
            get {
                return ResourceManager.GetString("ErrorMessageTitle", resourceCulture);
            }
        }
        
        internal static string VerificationCodeExpired {
            get {
                return ResourceManager.GetString("VerificationCodeExpired", resourceCulture);
            }
        }
        
        internal static string ForgottenDetailsTitle {
            get {
                return ResourceManager.GetString("ForgottenDetailsTitle", resourceCulture);
            }
        }
        
        internal static string EnterValidMobileDetails {
            get {
                return ResourceManager.GetString("EnterValidMobileDetails", resourceCulture);
            }
        }
        
        internal static string RanIntoProblemTitle {
            get {
                return ResourceManager.GetString("RanIntoProblemTitle", resourceCulture);
            }
        }
        
        internal static string WaitAndRequestCodeMessage {
            get {
                return ResourceManager.GetString("WaitAndRequestCodeMessage", resourceCulture);
            }
        }
        
        internal static string UpdateSecuritySettingsMessage {
            get {
                return ResourceManager.GetString("UpdateSecuritySettingsMessage", resourceCulture);
            }
        }
        
        internal static string TooSoonSinceLastCodeTryAgainMessage {
            get {
                return ResourceManager.GetString("TooSoonSinceLastCodeTryAgainMessage", resourceCulture);
            }
        }
        
        internal static string TryAgainMessage {
            get {
                return ResourceManager.GetString("TryAgainMessage", resourceCulture);
            }
        }
        
        internal static string TrustedDeviceCheckBoxMessage {
            get {
                return ResourceManager.GetString("TrustedDeviceCheckBoxMessage", resourceCulture);
            }
        }
        
        internal static string TrustDeviceAtLoginErrorMessage {
            get {
                return ResourceManager.GetString("TrustDeviceAtLoginErrorMessage", resourceCulture);
            }
        }
        
        internal static string HowItWorks {
            get {
                return ResourceManager.GetString("HowItWorks", resourceCulture);
            }
        }
        
        internal static string HowItWorksPopupBody {
            get {
                return ResourceManager.GetString("HowItWorksPopupBody", resourceCulture);
            }
        }
        
        internal static string LoadingSettings {
            get {
                return ResourceManager.GetString("LoadingSettings", resourceCulture);
            }
        }
        
        internal static string SettingsConnectionErrorHeading {
            get {
                return ResourceManager.GetString("SettingsConnectionErrorHeading", resourceCulture);
            }
        }
        
        internal static string SettingsConnectionErrorBody {
            get {
                return ResourceManager.GetString("SettingsConnectionErrorBody", resourceCulture);
            }
        }
        
        internal static string SettingsConnectionErrorTryAgain {
            get {
                return ResourceManager.GetString("SettingsConnectionErrorTryAgain", resourceCulture);
            }
        }
        
        internal static string SettingsTechnicalErrorHeading {
            get {
                return ResourceManager.GetString("SettingsTechnicalErrorHeading", resourceCulture);
            }
        }
        
        internal static string SettingsTechnicalErrorBody {
            get {
                return ResourceManager.GetString("SettingsTechnicalErrorBody", resourceCulture);
            }
        }
        
        internal static string SettingsChangeNumberFormat {
            get {
                return ResourceManager.GetString("SettingsChangeNumberFormat", resourceCulture);
            }
        }
        
        internal static string ChangeNumberTitle {
            get {
                return ResourceManager.GetString("ChangeNumberTitle", resourceCulture);
            }
        }
        
        internal static string ChangeNumberDescription {
            get {
                return ResourceManager.GetString("ChangeNumberDescription", resourceCulture);
            }
        }
        
        internal static string ChangeNumberContact {
            get {
                return ResourceManager.GetString("ChangeNumberContact", resourceCulture);
            }
        }
        
        internal static string ChangeNumberContactDays {
            get {
                return ResourceManager.GetString("ChangeNumberContactDays", resourceCulture);
            }
        }
        
        internal static string ChangeNumberContactHours {
            get {
                return ResourceManager.GetString("ChangeNumberContactHours", resourceCulture);
            }
        }
        
        internal static string DeactivationHeader {
            get {
                return ResourceManager.GetString("DeactivationHeader", resourceCulture);
            }
        }
        
        internal static string DeactivationBody {
            get {
                return ResourceManager.GetString("DeactivationBody", resourceCulture);
            }
        }
        
        internal static string TrustThisDeviceButtonTitle {
            get {
                return ResourceManager.GetString("TrustThisDeviceButtonTitle", resourceCulture);
            }
        }
        
        internal static string TrustThisDeviceHeading {
            get {
                return ResourceManager.GetString("TrustThisDeviceHeading", resourceCulture);
            }
        }
        
        internal static string TrustThisDeviceSubHeading {
            get {
                return ResourceManager.GetString("TrustThisDeviceSubHeading", resourceCulture);
            }
        }
        
        internal static string TrustedDevicesListErrorHeading {
            get {
                return ResourceManager.GetString("TrustedDevicesListErrorHeading", resourceCulture);
            }
        }
        
        internal static string TrustedDevicesListErrorSubHeading {
            get {
                return ResourceManager.GetString("TrustedDevicesListErrorSubHeading", resourceCulture);
            }
        }
        
        internal static string TrustedDevicesListRemoveButton {
            get {
                return ResourceManager.GetString("TrustedDevicesListRemoveButton", resourceCulture);
            }
        }
        
        internal static string TrustedDevicesListCurrentDeviceLabel {
            get {
                return ResourceManager.GetString("TrustedDevicesListCurrentDeviceLabel", resourceCulture);
            }
        }
        
        internal static string TrustedDevicesListLastLoginFormat {
            get {
                return ResourceManager.GetString("TrustedDevicesListLastLoginFormat", resourceCulture);
            }
        }
        
        internal static string RemoveTrustedDeviceConfirmationTitle {
            get {
                return ResourceManager.GetString("RemoveTrustedDeviceConfirmationTitle", resourceCulture);
            }
        }
        
        internal static string RemoveTrustedDeviceConfirmationBody {
            get {
                return ResourceManager.GetString("RemoveTrustedDeviceConfirmationBody", resourceCulture);
            }
        }
        
        internal static string RemoveTrustedDeviceConfirmationWarning {
            get {
                return ResourceManager.GetString("RemoveTrustedDeviceConfirmationWarning", resourceCulture);
            }
        }
        
        internal static string DeactivationSuccessBody {
            get {
                return ResourceManager.GetString("DeactivationSuccessBody", resourceCulture);
            }
        }
        
        internal static string DeactivationUnknownErrorHeading {
            get {
                return ResourceManager.GetString("DeactivationUnknownErrorHeading", resourceCulture);
            }
        }
        
        internal static string DeactivationUnknownErrorBody {
            get {
                return ResourceManager.GetString("DeactivationUnknownErrorBody", resourceCulture);
            }
        }
        
        internal static string TokenExpiredTryAgain {
            get {
                return ResourceManager.GetString("TokenExpiredTryAgain", resourceCulture);
            }
        }
        
        internal static string TokenExpiredMessage {
            get {
                return ResourceManager.GetString("TokenExpiredMessage", resourceCulture);
            }
        }
        
        internal static string TokenExpiredAlertTile {
            get {
                return ResourceManager.GetString("TokenExpiredAlertTile", resourceCulture);
            }
        }
        
        internal static string MfaServerUnderMaintenanceErrorTitle {
            get {
                return ResourceManager.GetString("MfaServerUnderMaintenanceErrorTitle", resourceCulture);
            }
        }
        
        internal static string MfaServerUnderMaintenanceErrorBody {
            get {
                return ResourceManager.GetString("MfaServerUnderMaintenanceErrorBody", resourceCulture);
            }
        }
    }
}
