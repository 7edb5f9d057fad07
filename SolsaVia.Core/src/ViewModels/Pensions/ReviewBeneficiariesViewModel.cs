/*
 * Hosts the review-and-confirm step of beneficiary management around a child view model.
 * Initialization reports the page, gives the child the action that moves on to the success screen
 * and subscribes to the child's user events. Cleanup removes that subscription. Exit, confirmed
 * exit and submit events are each reported with their own analytics tag.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Pensions;
using JetBrains.Annotations;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class ReviewBeneficiariesViewModel : BaseSolsaViaViewModel
    {
        public IReviewBeneficiariesChildViewModel ChildViewModel { get; }

        public ReviewBeneficiariesViewModel([NotNull] IReviewBeneficiariesChildViewModel childViewModel, [NotNull] IAnalyticsTracker analyticsTracker) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(PensionTags.ManageBeneficiariesReviewAndConfirmPageTag);

            // The onward action opens the success screen with no navigation data.
            ChildViewModel.SetUp(OnwardJourneyAction);
            ChildViewModel.UserEvent += OnUserEvent;
        }

        public override void ViewWillBeCleanedUp()
        {
            ChildViewModel.UserEvent -= OnUserEvent;
            // The handler is removed before base cleanup runs, the same order the manage screen
            // uses.
            base.ViewWillBeCleanedUp();
        }

        private void OnwardJourneyAction() => SimpleNavigator.NavigateTo<BeneficiariesSuccessViewModel>(null);

        private void OnUserEvent(object sender, ReviewBeneficiariesEventType e)
        {
            // Event types not listed here fall through without being reported.
            switch (e)
            {
                case ReviewBeneficiariesEventType.Exited:
                    AnalyticsTracker.ReportUserAction(PensionTags.ManageBeneficiariesReviewAndConfirmExitTappedActionTag);
                    break;
                case ReviewBeneficiariesEventType.ConfirmedExit:
                    AnalyticsTracker.ReportUserAction(PensionTags.ManageBeneficiariesReviewAndConfirmExitConfirmedTappedActionTag);
                    break;
                case ReviewBeneficiariesEventType.Submitted:
                    AnalyticsTracker.ReportUserAction(PensionTags.ManageBeneficiariesReviewAndConfirmSubmitTappedActionTag);
                    break;
            }
        }
    }
}
