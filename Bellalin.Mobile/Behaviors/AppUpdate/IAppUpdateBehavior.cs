using System.Threading.Tasks;
using Bellalin.Mobile.Models.Apps;

namespace Bellalin.Mobile.Behaviors.AppUpdate
{
    public interface IAppUpdateBehavior
    {
        /// <summary>
        /// Asks the store whether a newer version of the app exists and remembers the answer.
        /// </summary>
        Task CheckUpdateAvailable(MobileApp app);

        /// <summary>
        /// Whether to offer the update now, given how many launches may pass with an update
        /// pending before the user is asked.
        /// </summary>
        Task<UpdateCheckResult> ShouldPromptForUpdate(int launchesWithPendingUpdateLimit);

        /// <summary>
        /// Forgets the last check, so the next start-up checks again.
        /// </summary>
        void ResetCheck();
    }
}
