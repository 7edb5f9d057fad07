/*
 * Hosts the account-deletion form through a child view model and reacts to its UserEvent between
 * view initialization and cleanup. A submit reports the submit tag and moves to the success screen
 * only when the child reports success at that moment. Every other event is reported as a close
 * tap.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Support;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Support
{
    public class DeleteAccountViewModel : BaseSolsaViaViewModel
    {
        public IDeleteAccountChildViewModel ChildViewModel { get; }

        public DeleteAccountViewModel(IAnalyticsTracker analyticsTracker, IDeleteAccountChildViewModel childViewModel) :
            base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

	        AnalyticsTracker.ReportAppState(SupportTags.DeleteAccountFormPageTag);

            // This subscription is paired with the removal in ViewWillBeCleanedUp, so events reach
            // this handler only while the view is live.
            ChildViewModel.UserEvent += OnUserEvent;
        }

        public override void ViewWillBeCleanedUp()
        {
            ChildViewModel.UserEvent -= OnUserEvent;

            base.ViewWillBeCleanedUp();
        }

        public void SetUp() => ChildViewModel.SetUp();

        private void OnUserEvent(object sender, DeleteAccountEventType deleteAccountEvent)
        {
            switch (deleteAccountEvent)
            {
                case DeleteAccountEventType.SubmitTapped:
                    AnalyticsTracker.ReportUserAction(SupportTags.DeleteAccountFormSubmitTapped);
                    // IsSubmitSuccess is read when the event arrives, so the child must set it
                    // before raising SubmitTapped; if it is false, the form stays open and only
                    // the analytics report is sent.
                    if (ChildViewModel.IsSubmitSuccess)
                    {
                        SimpleNavigator.NavigateTo<DeleteAccountSuccessViewModel>();
                    }
                    break;
                // Any value other than SubmitTapped ends up here, including values that might be
                // added to the enum later.
                default:
                    AnalyticsTracker.ReportUserAction(SupportTags.DeleteAccountFormCloseTapped);
                    break;
            }
        }
    }
}
