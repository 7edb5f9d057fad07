/*
 * Final screen of account deletion. SetUp hands the child one command for both of its exit slots,
 * so either exit runs ExitAction. ExitAction reports a close tap and navigates back to
 * DeleteAccountOverviewViewModel through NavigateBackToOrNew.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Support;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Support
{
	public class DeleteAccountSuccessViewModel : BaseSolsaViaViewModel
	{
		public IDeleteAccountSuccessChildViewModel ChildViewModel { get; }

		public DeleteAccountSuccessViewModel(IAnalyticsTracker analyticsTracker, IDeleteAccountSuccessChildViewModel childViewModel) :
			base(analyticsTracker)
		{
			ChildViewModel = childViewModel;
		}

		public override void ViewIsInitializing()
		{
			base.ViewIsInitializing();

			AnalyticsTracker.ReportAppState(SupportTags.DeleteAccountSuccessPageTag);
		}

		public void SetUp()
		{
			// A single command instance is shared by both slots, so both exits behave and report
			// exactly the same.
			var exitAsyncCommand = new NonMvvmCrossAsyncCommand(ExitAction);

			ChildViewModel.SetUp(exitAsyncCommand, exitAsyncCommand);
		}

		/// <summary>
		/// Returns a completed task because the navigation call is synchronous; the command needs a
		/// Task-returning delegate.
		/// </summary>
		private Task ExitAction()
		{
			AnalyticsTracker.ReportUserAction(SupportTags.DeleteAccountSuccessCloseTappedTag);
			SimpleNavigator.NavigateBackToOrNew<DeleteAccountOverviewViewModel>();

			return Task.CompletedTask;
		}
	}
}
