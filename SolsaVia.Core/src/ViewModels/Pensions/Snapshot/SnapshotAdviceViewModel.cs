/*
 * Prepares the snapshot's advice page. SetUp loads the stored snapshot session and uses its secure
 * policy number to fetch the snapshot report. It reads whether the policy is a trust product,
 * reports the page state to analytics with that flag as Yes or No, and passes the same flag to the
 * child view model. Both fetches block the calling thread until they complete, so SetUp returns
 * only after the child has been set up.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Pensions.Snapshot;
using SolsaVia.Core.StringResources.Analytics;
using System.Collections.Generic;

namespace SolsaVia.Core.ViewModels.Pensions.Snapshot
{
    public class SnapshotAdviceViewModel : BaseSolsaViaViewModel
    {
        private readonly IBasicRepository<SnapshotSession> _snapshotSessionRepository;
        private readonly IPensionSnapshotBehavior _pensionSnapshotBehavior;

        public ISnapshotAdviceChildViewModel ChildViewModel { get; }

        public SnapshotAdviceViewModel(
            IAnalyticsTracker analyticsTracker,
            ISnapshotAdviceChildViewModel childViewModel,
            IBasicRepository<SnapshotSession> snapshotSessionRepository,
            IPensionSnapshotBehavior pensionSnapshotBehavior)
            : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
            _snapshotSessionRepository = snapshotSessionRepository;
            _pensionSnapshotBehavior = pensionSnapshotBehavior;
        }

        public void SetUp()
        {
            // The session has to be stored already: its SecurePolicyNumber is dereferenced
            // straight away and is the only key used to request the report.
            SnapshotSession session = _snapshotSessionRepository
                .Get<SnapshotSession>().GetAwaiter().GetResult();

            var snapshotResult = _pensionSnapshotBehavior
                .GetSnapshotReport(session.SecurePolicyNumber, true).GetAwaiter().GetResult();

            // One flag feeds both the analytics context value and the child's setup, so the two
            // always agree for a given report.
            bool isTrustProduct = snapshotResult.ResultData.Report.Report.IsTrustProduct;

            AnalyticsTracker.ReportAppState(
                SnapshotTags.AdvicePageTag,
                new Dictionary<string, object>
                {
                    {
                        SnapshotTags.TrustContextDataKey,
                        isTrustProduct ? Bellalin.Mobile.ViewModels.Resources.CommonStrings.Yes : Bellalin.Mobile.ViewModels.Resources.CommonStrings.No
                    }
                });

            ChildViewModel.SetUp(isTrustProduct);
        }
    }
}
