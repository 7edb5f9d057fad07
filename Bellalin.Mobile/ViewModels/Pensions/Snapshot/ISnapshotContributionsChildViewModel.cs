/*
 * Builds the contributions page from the session's report when SetUp is called.
 */
namespace Bellalin.Mobile.ViewModels.Pensions.Snapshot
{
    public interface ISnapshotContributionsChildViewModel
    {
        void SetUp();
    }
}
