/*
 * Builds the page showing the report's retirement age, or a no-age message.
 */
namespace Bellalin.Mobile.ViewModels.Pensions.Snapshot
{
    public interface ISnapshotRetirementAgeChildViewModel
    {
        void SetUp();
    }
}
