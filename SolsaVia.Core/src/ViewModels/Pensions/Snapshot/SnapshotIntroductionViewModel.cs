/*
 * Hosts the snapshot's introduction page. Initialising the view runs the base initialisation and
 * then reports the page state to analytics under the welcome page tag. SetUp only forwards to the
 * child view model, which holds the page content.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Pensions.Snapshot;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions.Snapshot
{
    public class SnapshotIntroductionViewModel : BaseSolsaViaViewModel
    {
        public ISnapshotIntroductionChildViewModel ChildViewModel { get; }

        public SnapshotIntroductionViewModel(IAnalyticsTracker analyticsTracker, ISnapshotIntroductionChildViewModel childViewModel)
            : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
        }
        

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(SnapshotTags.WelcomePageTag);
        }

        public void SetUp() => ChildViewModel.SetUp();
    }
}
