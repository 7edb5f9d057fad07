/*
 * Declares the read-only texts of the DpaUnlock screens, which DpaUnlockResources supplies from
 * its string table. They cover titles, consent wording, a contact number, photo unlock errors,
 * submission outcomes and the log-out offer after a successful unlock.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Authentication
{
    public interface IDpaUnlockResources
    {
        string Title { get; }

        string UnlockPolicyQuestionsTitle { get; }

        /// <summary>
        /// A path to a header image, not display text.
        /// </summary>
        string UnlockOptionsCardHeaderImagePath { get; }

        string ConsentTitle { get; }

        string ConsentDescriptionOne { get; }

        string ConsentDescriptionTwo { get; }

        string ConsentMoreInfo { get; }

        string UnlockConsentDetailPrivacy { get; }

        string ContinueButtonText { get; }

        string ContactUsPhoneNumber { get; }

        string FailureMessage { get; }

        string PhotoUnlockCameraPermissionError { get; }

        string PhotoUnlockGeneralError { get; }

        string PolicyFailedTitle { get; }

        string PolicyUnlockedTitle { get; }

        string StartAgain { get; }

        string SubmissionFailedHeader { get; }

        string SubmissionFailedBody { get; }

        string SubmittedSuccessHeader { get; }

        string SubmittedSuccessBody { get; }

        string SuccessfulFullAccessMessage { get; }

        string SuccessfulLogOut { get; }

        string SuccessfulLogOutMessage { get; }

        string SuccessfulLogOutNoThanks { get; }
    }
}
