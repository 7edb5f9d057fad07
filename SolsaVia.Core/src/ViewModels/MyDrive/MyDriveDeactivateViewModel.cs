/*
 * Turns off MyDrive for the signed-in user from a settings page, after asking them to confirm. The
 * page's button runs DeactivateCommand, which only raises a Yes/No alert. The Yes action runs
 * Deactivate, which calls the activation behavior while a progress indicator is shown. If
 * deactivation succeeds, onboarding is reset, the user is logged out and sent to the logged-out
 * screen. If it fails, the session stays in place and a generic error alert is shown.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Logout;
using Bellalin.Mobile.Behaviors.MyDrive.Activation;
using Bellalin.Mobile.Behaviors.MyDrive.Onboarding;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Account;

namespace SolsaVia.Core.ViewModels.MyDrive
{
    public class MyDriveDeactivateViewModel : BaseSolsaViaViewModel
    {
        private readonly IMyDriveActivationBehavior _activationBehavior;
        private readonly ILogoutBehavior _logoutBehavior;
        private readonly IMyDriveOnboardingBehavior _onboardingBehavior;

        public MyDriveDeactivateViewModel(IAnalyticsTracker analyticsTracker,
            IMyDriveActivationBehavior activationBehavior, IMyDriveOnboardingBehavior onboardingBehavior,
            ILogoutBehavior logoutBehavior) : base(analyticsTracker)
        {
            _activationBehavior = activationBehavior;
            _onboardingBehavior = onboardingBehavior;
            _logoutBehavior = logoutBehavior;

            // The button is built once here, so its command and text are fixed for the life of the
            // view model; DeactivateCommand ignores the string argument the command passes in.
            DeactivateActionViewModel =
                new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(DeactivateCommand),
                    CallToActionStyleType.Primary, MyDriveStrings.DeactivateButtonText,
                    elementTextStyle: ElementTextStyle.Heading1);
        }

        public ElementActionViewModel DeactivateActionViewModel { get; }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(SettingsTags.MyDriveSettingsDisablePageTag);
        }

        /// <summary>
        /// Returns as soon as the alert is shown, so the calling command completes before the user
        /// answers. The No action does nothing beyond completing.
        /// </summary>
        private Task DeactivateCommand(string arg)
        {
            AnalyticsTracker.ReportUserAction(SettingsTags.MyDriveSettingsDisableSwitchOffTapped);

            // Prompt the user to decide whether they want to switch MyDrive off
            SimplePopupPresenter.ShowAlert(new AlertViewModel
            {
                Title = MyDriveStrings.DeactivateAlertTitle,
                Message = MyDriveStrings.DeactivateAlertDetail,
                PositiveAction =
                    new Tuple<string, IAsyncCommand>(CommonStrings.Yes,
                        new NonMvvmCrossAsyncCommand(Deactivate)),
                NegativeAction = new Tuple<string, IAsyncCommand>(CommonStrings.No,
                    new NonMvvmCrossAsyncCommand(() => Task.CompletedTask))
            });
            return Task.CompletedTask;
        }

        private async Task Deactivate()
        {
            AnalyticsTracker.ReportUserAction(SettingsTags.MyDriveSettingsDisableYesTapped);
            // The confirmation alert is dismissed before the progress indicator is awaited, so the
            // confirmation is gone before the progress appears.
            SimplePopupPresenter.DismissAlert();
            await SimplePopupPresenter.ShowProgressAsync(CommonStrings.FirstLoadingMessage);
            // A false result counts as failure, and in that case neither the onboarding reset nor
            // the logout runs.
            var success = await _activationBehavior.Deactivate();
            if (success)
            {
                // If successful, clear onboarding state as user deactivated
                await _onboardingBehavior.ResetOnboarding();
                // Log out
                await _logoutBehavior.Logout(true);
                // The progress indicator is dismissed only after both the onboarding reset and the
                // logout have been awaited, so it covers both steps, and navigation follows it.
                await SimplePopupPresenter.DismissProgressAsync();
                SimpleNavigator.NavigateTo<AppLoggedOutViewModel>();
            }
            else
            {
                // On failure the progress indicator is removed before the error alert is raised,
                // and the user stays on this page without being logged out; the OK action does
                // nothing beyond completing.
                await SimplePopupPresenter.DismissProgressAsync();
                SimplePopupPresenter.ShowAlert(new AlertViewModel
                {
                    Title = ErrorStrings.GenericErrorMessageTitle,
                    Message = ErrorStrings.GenericErrorMessageContent,
                    NeutralAction =
                        new Tuple<string, IAsyncCommand>(CommonStrings.Ok,
                            new NonMvvmCrossAsyncCommand(() => Task.CompletedTask))
                });
            }
        }
    }
}
