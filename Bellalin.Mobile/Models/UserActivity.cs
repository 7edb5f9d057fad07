using Bellalin.Mobile.Models.Authentication;

namespace Bellalin.Mobile.Models
{
    /// <summary>
    /// What the user has done and been shown in the app on this device. AppActivity holds the
    /// app's own activity record as JSON.
    /// </summary>
    public class UserActivity
    {
        public bool OnboardingCompleted { get; set; }

        public int LoginCount { get; set; }

        public bool NotificationsPermissionShown { get; set; }

        public bool GeneralDataProtectionRegulationShown { get; set; }

        public bool UpdateAvailable { get; set; }

        public int AppReviewPromptCount { get; set; }

        public bool AppReviewPromptAccepted { get; set; }

        public int ConsecutiveAccountSyncCount { get; set; }

        public int ConsecutiveCrashFreeSessionCount { get; set; }

        public DpaCheckResult? DpaCheckResult { get; set; }

        public bool DpaUnlockResultShowLogout { get; set; }

        public int MfaActivationPromptCount { get; set; }

        /// <summary>
        /// When the two-step verification prompt was last put off, as a date-time string.
        /// </summary>
        public string MfaActivationPromptDelayDate { get; set; }

        public string AppActivity { get; set; }
    }
}
