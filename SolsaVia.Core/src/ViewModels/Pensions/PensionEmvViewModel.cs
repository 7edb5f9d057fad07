/*
 * Hosts the estimated maturity value screen around a child view model. Initialization subscribes
 * to the child's popup and illustration events and reports the page; cleanup unsubscribes. Each of
 * those events is reported as its own user action. SetUp reads the secure policy number from the
 * navigation context and passes it to the child, so navigation data of that type must be present
 * when SetUp is called.
 */
using System;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Pensions;
using JetBrains.Annotations;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class PensionEmvViewModel : BaseSolsaViaViewModel
    {
        public IPensionEmvChildViewModel ChildViewModel { get; }

        public PensionEmvViewModel([NotNull] IAnalyticsTracker analyticsTracker, IPensionEmvChildViewModel childViewModel) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            ChildViewModel.PopupShown += OnPopupShown;
            ChildViewModel.PensionIllustrationShown += OnPensionIllustrationShown;
            AnalyticsTracker.ReportAppState(PensionTags.PensionEmvPageTag);
        }

        public override void ViewWillBeCleanedUp()
        {
            base.ViewWillBeCleanedUp();
            ChildViewModel.PopupShown -= OnPopupShown;
            ChildViewModel.PensionIllustrationShown -= OnPensionIllustrationShown;
        }

        /// <summary>
        /// Kept apart from ViewIsInitializing, so the child receives the policy number only when a
        /// caller invokes SetUp.
        /// </summary>
        public void SetUp()
        {
            var navigationData = GetNavigationContext<SecurePolicyNumberNavigationData>();
            // The pension screen supplies this value when it navigates here.
            var securePolicyNumber = navigationData.SecurePolicyNumber;

            ChildViewModel.SetUp(securePolicyNumber);
        }

        /// <summary>
        /// Both handlers ignore the sender and event arguments; which event fired decides the tag
        /// that is reported.
        /// </summary>
        private void OnPopupShown(object sender, EventArgs e) => AnalyticsTracker.ReportUserAction(PensionTags.PensionEmvVariousGrowthRatesTooltipTappedActionTag);

        private void OnPensionIllustrationShown(object sender, EventArgs e) => AnalyticsTracker.ReportUserAction(PensionTags.PensionEmvPensionIllustrationTapped);
    }
}
