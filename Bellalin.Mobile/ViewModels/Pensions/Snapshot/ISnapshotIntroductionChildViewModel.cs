/*
 * Builds the introduction page naming the pension under review.
 */
namespace Bellalin.Mobile.ViewModels.Pensions.Snapshot
{
    public interface ISnapshotIntroductionChildViewModel
    {
        void SetUp();
    }
}
