using System.Threading.Tasks;

namespace Bellalin.Mobile.Behaviors.AppReview
{
    public interface IAppReviewBehavior
    {
        /// <summary>
        /// How many times the user may be asked to review the app.
        /// </summary>
        int MaxReviewPrompts { get; }

        Task<int> GetAppReviewPromptCount();

        Task<bool> ShouldPromptForReviewAtStartup();

        /// <summary>
        /// Opens the store's review page for the app.
        /// </summary>
        void ReviewApp();
    }
}
