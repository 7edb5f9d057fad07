/*
 * Builds the investments page; HasInvestmentGrown reads false until SetUp has computed growth.
 */
namespace Bellalin.Mobile.ViewModels.Pensions.Snapshot
{
    public interface ISnapshotInvestmentsChildViewModel
    {
        bool HasInvestmentGrown { get; }

        void SetUp();
    }
}
