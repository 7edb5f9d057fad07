/*
 * Builds the page listing the pension's funds and each fund's value.
 */
namespace Bellalin.Mobile.ViewModels.Pensions.Snapshot
{
    public interface ISnapshotFundsChildViewModel
    {
        void SetUp();
    }
}
