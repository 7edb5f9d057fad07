/*
 * Sets up the advice page, using trust wording when isTrustProduct is true.
 */
namespace Bellalin.Mobile.ViewModels.Pensions.Snapshot
{
    public interface ISnapshotAdviceChildViewModel
    {
        void SetUp(bool isTrustProduct);
    }
}
