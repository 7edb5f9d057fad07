namespace Bellalin.Mobile.Application.Support.Configuration
{
    /// <summary>
    /// When the app asks for a store review (section "AppReviewConfiguration"); read by the post-login prompts.
    /// </summary>
    public class AppReviewConfiguration
    {
        /// <summary>How many times the user is asked at most.</summary>
        public int MaxReviewPrompts { get; set; }

        /// <summary>The run of successful account syncs needed before asking.</summary>
        public int MinimumConsecutiveAccountSyncs { get; set; }

        /// <summary>The run of launches without a crash needed before asking.</summary>
        public int MinimumConsecutiveCrashFreeSessions { get; set; }
    }
}
