/*
 * Hosts the snapshot's retirement income potential page. Initialising the view subscribes to the
 * child's PopupShown event and reports the page state, and clean-up unsubscribes again. Each
 * PopupShown the child raises is recorded as a how-it-was-calculated tap for the income figure.
 * SetUp only forwards to the child.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Pensions.Snapshot;
using SolsaVia.Core.StringResources.Analytics;
using System;

namespace SolsaVia.Core.ViewModels.Pensions.Snapshot
{
    public class SnapshotRetirementIncomePotentialViewModel : BaseSolsaViaViewModel
    {
        public ISnapshotRetirementIncomePotentialChildViewModel ChildViewModel { get; }

        public SnapshotRetirementIncomePotentialViewModel(
            IAnalyticsTracker analyticsTracker,
            ISnapshotRetirementIncomePotentialChildViewModel childViewModel)
            : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            // Paired with the removal in ViewWillBeCleanedUp. Without that removal, the child
            // would keep calling this view model after clean-up.
            ChildViewModel.PopupShown += OnPopupShown;
            AnalyticsTracker.ReportAppState(SnapshotTags.RetirementIncomePotentialPageTag);
        }

        public override void ViewWillBeCleanedUp()
        {
            base.ViewWillBeCleanedUp();
            ChildViewModel.PopupShown -= OnPopupShown;
        }

        public void SetUp() => ChildViewModel.SetUp();

        /// <summary>
        /// Any PopupShown raised by the child is reported as this page's how-it-was-calculated tap.
        /// The sender and arguments are ignored.
        /// </summary>
        private void OnPopupShown(object sender, EventArgs e)
        {
            AnalyticsTracker.ReportUserAction(SnapshotTags.RetirementIncomePotentialHowCalculatedTappedTag);
        }
    }
}
