/*
 * Sets up the snapshot's investments page and reports its state to analytics. Unlike most snapshot
 * pages, the report is sent from SetUp rather than from view initialisation, because it carries a
 * context value taken from the child.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Pensions.Snapshot;
using SolsaVia.Core.StringResources.Analytics;
using System.Collections.Generic;

namespace SolsaVia.Core.ViewModels.Pensions.Snapshot
{
    public class SnapshotInvestmentsViewModel : BaseSolsaViaViewModel
    {
        public ISnapshotInvestmentsChildViewModel ChildViewModel { get; }

        public SnapshotInvestmentsViewModel(IAnalyticsTracker analyticsTracker, ISnapshotInvestmentsChildViewModel childViewModel)
            : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
        }

        public void SetUp()
        {
            // The child is set up first, and HasInvestmentGrown is read only afterwards. The
            // reported value is the growth tag when it is true and the loss tag otherwise.
            ChildViewModel.SetUp();
            string value = ChildViewModel.HasInvestmentGrown
                ? SnapshotTags.Growth
                : SnapshotTags.Loss;
            var analyticsData = new Dictionary<string, object>{
                    {SnapshotTags.InvestmentsContextDataKey, value}
                };
            AnalyticsTracker.ReportAppState(SnapshotTags.InvestmentsPageTag, analyticsData);
        }
    }
}
