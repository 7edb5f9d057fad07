/*
 * Shows the first screen of account deletion through a child view model and moves on to the
 * deletion form when the child reports a delete tap. The tap handler is attached in
 * ViewIsInitializing and detached in ViewWillBeCleanedUp, so taps are handled only between those
 * two calls. SetUp simply forwards to the child.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Support;
using SolsaVia.Core.StringResources.Analytics;
using System;

namespace SolsaVia.Core.ViewModels.Support
{
    public class DeleteAccountOverviewViewModel : BaseSolsaViaViewModel
    {
        public IDeleteAccountOverviewChildViewModel ChildViewModel { get; }

        public DeleteAccountOverviewViewModel(IAnalyticsTracker analyticsTracker, IDeleteAccountOverviewChildViewModel childViewModel) :
            base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

	        AnalyticsTracker.ReportAppState(SupportTags.DeleteAccountPageTag);

            // Subscribing here rather than in the constructor pairs it with the removal in
            // ViewWillBeCleanedUp, which keeps a cleaned-up view from still reacting to the child.
            ChildViewModel.DeleteAccountTapped += OnDeleteAccountTapped;
        }

        public override void ViewWillBeCleanedUp()
        {
            ChildViewModel.DeleteAccountTapped -= OnDeleteAccountTapped;

            base.ViewWillBeCleanedUp();
        }

        public void SetUp() => ChildViewModel.SetUp();

        /// <summary>
        /// Reports the tap before navigating to the deletion form.
        /// </summary>
        private void OnDeleteAccountTapped(object sender, EventArgs e)
        {
	        AnalyticsTracker.ReportUserAction(SupportTags.DeleteAccountOverviewTapped);
            SimpleNavigator.NavigateTo<DeleteAccountViewModel>();
        }
    }
}
