/*
 * Builds the explore-more page of links; each tap raises its matching event for subscribers to
 * handle.
 */
using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.ViewModels.Pensions.Snapshot
{
    public interface ISnapshotExploreMoreChildViewModel
    {
        event EventHandler InvestmentLossTapped;

        event EventHandler PensionDetailsTapped;

        event EventHandler ReviewDifferentPensionTapped;

        Task SetUp();
    }
}
