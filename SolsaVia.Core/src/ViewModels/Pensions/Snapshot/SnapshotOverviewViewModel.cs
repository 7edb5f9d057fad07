/*
 * Hosts the snapshot's overview page. Initialising the view runs the base initialisation and then
 * reports the page state to analytics under the fund value tag. SetUp only forwards to the child
 * view model, which holds the page content.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Pensions.Snapshot;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions.Snapshot
{
    public class SnapshotOverviewViewModel : BaseSolsaViaViewModel
    {
        public ISnapshotOverviewChildViewModel ChildViewModel { get; }

        public SnapshotOverviewViewModel(IAnalyticsTracker analyticsTracker, ISnapshotOverviewChildViewModel childViewModel)
            : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(SnapshotTags.FundValuePageTag);
        }

        public void SetUp() => ChildViewModel.SetUp();
    }
}
