namespace Bellalin.Mobile.Application.Support.Configuration
{
    /// <summary>
    /// When the app asks for a store review (section "AppReviewConfiguration"); read by the post-login prompts (job 28).
    /// </summary>
    public class AppReviewConfiguration
    {
    }
}
