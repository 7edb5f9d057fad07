/*
 * Hosts the snapshot's funds page. Initialising the view runs the base initialisation and then
 * reports the funds page state to analytics. SetUp only forwards to the child view model, which
 * holds the page content and logic.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Pensions.Snapshot;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions.Snapshot
{
    public class SnapshotFundsViewModel : BaseSolsaViaViewModel
    {
        public ISnapshotFundsChildViewModel ChildViewModel { get; }

        public SnapshotFundsViewModel(IAnalyticsTracker analyticsTracker, ISnapshotFundsChildViewModel childViewModel)
            : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(SnapshotTags.FundsPageTag);
        }

        public void SetUp() => ChildViewModel.SetUp();
    }
}
