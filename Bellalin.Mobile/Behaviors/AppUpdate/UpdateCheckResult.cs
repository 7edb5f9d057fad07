/*
 * Immutable answer of ShouldPromptForUpdate: true means offer the update now.
 */
namespace Bellalin.Mobile.Behaviors.AppUpdate
{
    public class UpdateCheckResult
    {
        public UpdateCheckResult(bool updateAvailable)
        {
            UpdateAvailable = updateAvailable;
        }

        public bool UpdateAvailable { get; }
    }
}
