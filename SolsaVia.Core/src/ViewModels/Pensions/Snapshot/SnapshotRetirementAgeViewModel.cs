/*
 * Hosts the snapshot's retirement age page. Initialising the view runs the base initialisation and
 * then reports the retirement age page state to analytics. SetUp only forwards to the child view
 * model, which holds the page content.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Pensions.Snapshot;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions.Snapshot
{
    public class SnapshotRetirementAgeViewModel : BaseSolsaViaViewModel
    {
        public ISnapshotRetirementAgeChildViewModel ChildViewModel { get; }

        public SnapshotRetirementAgeViewModel(IAnalyticsTracker analyticsTracker, ISnapshotRetirementAgeChildViewModel childViewModel)
            : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(SnapshotTags.RetirementAgePageTag);
        }

        public void SetUp() => ChildViewModel.SetUp();
    }
}
