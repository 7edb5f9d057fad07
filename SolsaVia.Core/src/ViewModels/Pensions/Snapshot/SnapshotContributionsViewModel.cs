/*
 * Hosts the snapshot's contributions page. Initialising the view runs the base initialisation
 * first and then reports the contributions page state to analytics. SetUp only forwards to the
 * child view model, which holds the page content.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Pensions.Snapshot;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions.Snapshot
{
    public class SnapshotContributionsViewModel : BaseSolsaViaViewModel
    {
        public ISnapshotContributionsChildViewModel ChildViewModel { get; }

        public SnapshotContributionsViewModel(IAnalyticsTracker analyticsTracker, ISnapshotContributionsChildViewModel childViewModel)
            : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
        }
        

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(SnapshotTags.ContributionsPageTag);
        }

        public void SetUp() => ChildViewModel.SetUp();
    }
}
