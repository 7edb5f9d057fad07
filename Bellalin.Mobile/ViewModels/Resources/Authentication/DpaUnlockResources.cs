/*
 * Supplies the texts of the DpaUnlock screens. Each IDpaUnlockResources property forwards to the
 * entry of the same name in DpaUnlockResourcesStrings. The getters are expression-bodied, so
 * nothing is cached and each read goes back to the table. The values cover the consent step, the
 * photo unlock errors, the submission outcomes and the log-out offer after success.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Authentication
{
    /// <summary>
    /// The framework's texts for IDpaUnlockResources, from the DpaUnlockResourcesStrings string table.
    /// </summary>
    public class DpaUnlockResources : IDpaUnlockResources
    {
        public string Title => DpaUnlockResourcesStrings.Title;

        public string UnlockPolicyQuestionsTitle => DpaUnlockResourcesStrings.UnlockPolicyQuestionsTitle;

        /// <summary>
        /// An image path rather than display text, yet it is read from the same string table as the
        /// texts.
        /// </summary>
        public string UnlockOptionsCardHeaderImagePath => DpaUnlockResourcesStrings.UnlockOptionsCardHeaderImagePath;

        public string ConsentTitle => DpaUnlockResourcesStrings.ConsentTitle;

        public string ConsentDescriptionOne => DpaUnlockResourcesStrings.ConsentDescriptionOne;

        public string ConsentDescriptionTwo => DpaUnlockResourcesStrings.ConsentDescriptionTwo;

        public string ConsentMoreInfo => DpaUnlockResourcesStrings.ConsentMoreInfo;

        public string UnlockConsentDetailPrivacy => DpaUnlockResourcesStrings.UnlockConsentDetailPrivacy;

        public string ContinueButtonText => DpaUnlockResourcesStrings.ContinueButtonText;

        /// <summary>
        /// A phone number kept as a string, so its format is whatever the table holds.
        /// </summary>
        public string ContactUsPhoneNumber => DpaUnlockResourcesStrings.ContactUsPhoneNumber;

        public string FailureMessage => DpaUnlockResourcesStrings.FailureMessage;

        /// <summary>
        /// The photo unlock has two error texts: this one for camera permission and the next for
        /// any other failure.
        /// </summary>
        public string PhotoUnlockCameraPermissionError => DpaUnlockResourcesStrings.PhotoUnlockCameraPermissionError;

        public string PhotoUnlockGeneralError => DpaUnlockResourcesStrings.PhotoUnlockGeneralError;

        public string PolicyFailedTitle => DpaUnlockResourcesStrings.PolicyFailedTitle;

        public string PolicyUnlockedTitle => DpaUnlockResourcesStrings.PolicyUnlockedTitle;

        public string StartAgain => DpaUnlockResourcesStrings.StartAgain;

        /// <summary>
        /// Header and body pairs for a failed and a successful submission, each read separately.
        /// </summary>
        public string SubmissionFailedHeader => DpaUnlockResourcesStrings.SubmissionFailedHeader;

        public string SubmissionFailedBody => DpaUnlockResourcesStrings.SubmissionFailedBody;

        public string SubmittedSuccessHeader => DpaUnlockResourcesStrings.SubmittedSuccessHeader;

        public string SubmittedSuccessBody => DpaUnlockResourcesStrings.SubmittedSuccessBody;

        public string SuccessfulFullAccessMessage => DpaUnlockResourcesStrings.SuccessfulFullAccessMessage;

        /// <summary>
        /// The last three members make up the log-out offer: a title, its message and the decline
        /// text.
        /// </summary>
        public string SuccessfulLogOut => DpaUnlockResourcesStrings.SuccessfulLogOut;

        public string SuccessfulLogOutMessage => DpaUnlockResourcesStrings.SuccessfulLogOutMessage;

        public string SuccessfulLogOutNoThanks => DpaUnlockResourcesStrings.SuccessfulLogOutNoThanks;
    }
}
