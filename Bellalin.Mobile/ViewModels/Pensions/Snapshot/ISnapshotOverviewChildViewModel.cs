/*
 * Builds the overview page comparing the report's start and end values.
 */
namespace Bellalin.Mobile.ViewModels.Pensions.Snapshot
{
    public interface ISnapshotOverviewChildViewModel
    {
        void SetUp();
    }
}
