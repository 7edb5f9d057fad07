/*
 * Removes a device through the device-management operation, after the user confirms, and signs the
 * user out when removal succeeds. CreateElements wires three callbacks into the operation. The
 * confirm callback shows an Ok/Cancel alert, and Ok calls the operation's RemoveDevice. The
 * removal-started callback shows a progress popup. The finished callback receives a success flag:
 * true logs out, tears down the user and resets navigation to onboarding, while false shows a
 * generic error.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Logout;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using Bellalin.Mobile.ViewModels.Resources.Terms;
using SolsaVia.Core.Behaviors;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Onboarding;
using SolsaVia.Core.ViewModels.Terms;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using SolsaVia.Core.StringResources.Analytics;
using CommonStrings = Bellalin.Mobile.ViewModels.Resources.CommonStrings;

namespace SolsaVia.Core.ViewModels.Account
{
	public class DeviceManagementViewModel : BaseSolsaViaElementBasedViewModel
	{
		public override string Title { get { return ViewTitleStrings.DeviceManagement; } }

		private readonly IAnalyticsTracker _analyticsTracker;
		private readonly IDeviceManagementOperation _deviceManagementOperation;
		private readonly ILogoutBehavior _logoutBehavior;
		private readonly IUserTeardownBehavior _userTeardownBehavior;
		private readonly IProgressResources _progressResources;

		public DeviceManagementViewModel(IAnalyticsTracker analyticsTracker, IDeviceManagementOperation deviceManagementOperation, ILogoutBehavior logoutBehavior, IUserTeardownBehavior userTeardownBehavior, IProgressResources progressResources)
		{
			_analyticsTracker = analyticsTracker;
			_deviceManagementOperation = deviceManagementOperation;
			_logoutBehavior = logoutBehavior;
			_userTeardownBehavior = userTeardownBehavior;
			_progressResources = progressResources;
		}

		public override void ViewIsInitializing()
		{
			base.ViewIsInitializing();
			_analyticsTracker.ReportAppState(SettingsTags.DeviceManagementPageTag);
		}

		protected override IList<ElementSectionViewModel> CreateElements()
		{
			// Gives the operation its containing view model before the sections are built.
			_deviceManagementOperation.ContainingViewModel = this;

			// OnConfirmRemoveDevice and OnDeviceRemovalFinished are method groups that return
			// Tasks directly. The started callback wraps a synchronous progress call in a
			// completed Task.
			var operationModel = new DeviceManagementOperationModel
			{
				OnConfirmRemoveDevice = ConfirmRemoveDeviceAction,
				OnDeviceRemovalStarted = TaskUtils.CompletedTaskFromAction(() => SimplePopupPresenter.ShowProgress(_progressResources.FirstLoadingMessage)),
				OnDeviceRemovalFinished = HandleDeviceRemovalFinished
			};

			return _deviceManagementOperation.CreateElementSections(operationModel);
		}

		/// <summary>
		/// On success, logout and teardown are awaited while the progress popup is still showing.
		/// Only then is the popup dismissed and the stack replaced with the onboarding carousel. On
		/// failure the popup is closed first, so the generic error alert is not shown under it.
		/// </summary>
		private async Task HandleDeviceRemovalFinished(bool success)
		{
			if (success)
			{
				await _logoutBehavior.Logout(true);
				await _userTeardownBehavior.TearDownUser();
				SimplePopupPresenter.DismissProgress();
				SimpleNavigator.NavigateToRoot<AppOnboardingCarouselViewModel>();
			}
			else
			{
				SimplePopupPresenter.DismissProgress();
				SimplePopupPresenter.ShowAlert(new AlertViewModel
				{
					Message = ErrorStrings.GenericError,
					NeutralAction = new System.Tuple<string, IAsyncCommand>(CommonStrings.Ok, null)
				});
			}
		}
		
		/// <summary>
		/// Closes any progress popup before asking for confirmation. Ok starts the removal. Cancel
		/// only records the negative-confirmation analytics event and leaves the device in place.
		/// </summary>
		private Task ConfirmRemoveDeviceAction()
		{
			_analyticsTracker.ReportUserAction(SettingsTags.DeviceManagementRemoveDeviceTapped);
			SimplePopupPresenter.DismissProgress();
			SimplePopupPresenter.ShowAlert(new AlertViewModel
			{
				Title = DeviceManagementStringResources.ConfirmRemoveDeviceInfoTitle,
				Message = DeviceManagementStringResources.ConfirmRemoveDeviceInfo,
				PositiveAction = new System.Tuple<string, IAsyncCommand>(
					CommonStrings.Ok,
					new NonMvvmCrossAsyncCommand(RemoveDeviceConfirmed)
				),
				NegativeAction = new System.Tuple<string, IAsyncCommand>(
					CommonStrings.Cancel,
					new NonMvvmCrossAsyncCommand(TaskUtils.CompletedTaskFromAction(() => _analyticsTracker.ReportUserAction(SettingsTags.DeviceManagementRemoveDeviceNegativeConfirmationTapped)))
				)
			});
			return Task.CompletedTask;
		}

		/// <summary>
		/// Returns the operation's Task, so the Ok command completes only when RemoveDevice does.
		/// </summary>
		private Task RemoveDeviceConfirmed()
		{
			_analyticsTracker.ReportUserAction(SettingsTags.DeviceManagementRemoveDevicePositiveConfirmationTapped);
			return _deviceManagementOperation.RemoveDevice();
		}
	}
}
