/*
 * Builds the commands that walk a user through the MyDrive setup prerequisites one at a time. Each
 * command captures one prerequisite value and, when run, opens that prerequisite's screen. When
 * none is left, it shows progress, activates MyDrive if it is not already active, marks onboarding
 * complete, and moves to the overview or holding screen. If activation reports an error, it shows
 * an alert whose OK returns to the navigation hub.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.MyDrive.Activation;
using Bellalin.Mobile.Behaviors.MyDrive.Onboarding;
using Bellalin.Mobile.Behaviors.MyDrive.Prerequisites;
using Bellalin.Mobile.Models.MyDrive;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.BottomNavigation;
using SolsaVia.Core.ViewModels.MyDrive.Activation;
using SolsaVia.Core.ViewModels.MyDrive.Detail;
using SolsaVia.Core.ViewModels.MyDrive.Prerequisites;

namespace SolsaVia.Core.Commands.MyDrive
{
    public class MyDrivePrerequisiteCommandCreator : IMyDrivePrerequisiteCommandCreator
    {
        private readonly IMyDriveActivationBehavior _myDriveActivationBehavior;
        private readonly IMyDriveOnboardingBehavior _myDriveOnboardingBehavior;
        private readonly IMyDrivePrerequisiteBehavior _myDrivePrerequisiteBehavior;
        private readonly ISimpleNavigator _simpleNavigator;
        private readonly ISimplePopupPresenter _simplePopupPresenter;

        public MyDrivePrerequisiteCommandCreator(
            IMyDriveActivationBehavior myDriveActivationBehavior,
            IMyDriveOnboardingBehavior myDriveOnboardingBehavior,
            IMyDrivePrerequisiteBehavior myDrivePrerequisiteBehavior,
            ISimpleNavigator simpleNavigator,
            ISimplePopupPresenter simplePopupPresenter)
        {
            _myDriveActivationBehavior = myDriveActivationBehavior;
            _myDriveOnboardingBehavior = myDriveOnboardingBehavior;
            _myDrivePrerequisiteBehavior = myDrivePrerequisiteBehavior;
            _simpleNavigator = simpleNavigator;
            _simplePopupPresenter = simplePopupPresenter;
        }

        /// <summary>
        /// The prerequisite is captured when the command is built, and running the command acts on
        /// that captured value.
        /// </summary>
        public IAsyncCommand<string> GetPrerequisiteNavigationCommand(MyDrivePrerequisite prerequisite)
        {
            return new NonMvvmCrossAsyncCommand<string>(
                s => PerformPrerequisiteNavigationCommand(prerequisite));
        }

        /// <summary>
        /// The next prerequisite is looked up now, when the command is created, and not when the
        /// returned command runs. If the state changes in between, the command still targets the
        /// value found here.
        /// </summary>
        public async Task<IAsyncCommand<string>> GetNextPrerequisiteNavigationCommand(MyDrivePrerequisite currentPrerequisite)
        {
            var nextPrerequisite = await _myDrivePrerequisiteBehavior.GetNextPrerequisite(currentPrerequisite);

            return GetPrerequisiteNavigationCommand(nextPrerequisite);
        }

        private async Task PerformPrerequisiteNavigationCommand(MyDrivePrerequisite prerequisite)
        {
            switch (prerequisite)
            {
                case MyDrivePrerequisite.ActivityPermissions:
                    {
                        _simpleNavigator.NavigateToAndPop<ActivityRecognitionPermissionViewModel>();
                    }
                    break;
                case MyDrivePrerequisite.BatteryOptimization:
                    {
                        _simpleNavigator.NavigateToAndPop<BatteryOptimizationViewModel>();
                    }
                    break;
                case MyDrivePrerequisite.LocationPermissions:
                    {
                        _simpleNavigator.NavigateToAndPop<LocationPermissionViewModel>();
                    }
                    break;
                case MyDrivePrerequisite.LocationAlwaysPermissions:
                    {
                        _simpleNavigator.NavigateToAndPop<LocationAlwaysPermissionViewModel>();
                    }
                    break;
                case MyDrivePrerequisite.FitnessTrackingPermission:
                    {
                        _simpleNavigator.NavigateToAndPop<FitnessTrackingPermissionViewModel>();
                    }
                    break;
                case MyDrivePrerequisite.NotificationPermission:
                    {
                        _simpleNavigator.NavigateToAndPop<NotificationPermissionViewModel>();
                    }
                    break;
                case MyDrivePrerequisite.PhoneStatePermission:
                    {
                        _simpleNavigator.NavigateToAndPop<PhoneStatePermissionViewModel>();
                    }
                    break;
                // None and any value not listed above both lead on to activation. A new
                // prerequisite value added without its own case would also end up here.
                case MyDrivePrerequisite.None:
                default:
                    await PerformPostPrerequisiteNavigation();
                    break;
            }
        }

        private async Task PerformPostPrerequisiteNavigation()
        {
            // The progress popup is shown before the activation check and is dismissed on both
            // paths below, before navigating or showing an alert.
            await _simplePopupPresenter.ShowProgressAsync(CommonStrings.FirstLoadingMessage);
            if (await _myDriveActivationBehavior.IsActivated())
            {
                await _simplePopupPresenter.DismissProgressAsync();
                // Onboarding is marked complete only once activation is confirmed, either because
                // MyDrive was already active here or because activation succeeds below. The error
                // path leaves it unset.
                await _myDriveOnboardingBehavior.SetOnboardingCompleted();
                _simpleNavigator.NavigateToAndPop<MyDriveOverviewViewModel>();
                return;
            }

            var activationResult = await _myDriveActivationBehavior.Activate();
            // The popup is dismissed before branching on the result, so it is gone whether
            // activation succeeded or returned an error.
            await _simplePopupPresenter.DismissProgressAsync();
            // A null Error is the only success signal. On success the user goes to the holding
            // screen rather than to the overview used when MyDrive was already active.
            if (activationResult.Error == null)
            {
                await _myDriveOnboardingBehavior.SetOnboardingCompleted();
                _simpleNavigator.NavigateToAndPop<MyDriveActivationHoldingViewModel>();
            }
            else
            {
                var alertViewModel = new AlertViewModel
                {
                    Title = ErrorStrings.GenericErrorMessageTitle,
                    Message = ErrorStrings.GenericErrorMessageContent,
                    NeutralAction = new System.Tuple<string, IAsyncCommand>(
                        CommonStrings.Ok,
                        new NonMvvmCrossAsyncCommand(NavigateBackToDashboard))
                };
                _simplePopupPresenter.ShowAlert(alertViewModel);
            }
        }

        /// <summary>
        /// This runs when the alert's OK is tapped and resets navigation to the hub as root. It is
        /// synchronous, so a completed task is returned.
        /// </summary>
        private Task NavigateBackToDashboard()
        {
            _simpleNavigator.NavigateToRoot<AppNavigationHubViewModel>();
            return Task.CompletedTask;
        }
    }
}
