/*
 * Screen shown after a successful address update, with the same structure as the failure screen.
 * The child's back-to-profile callback and the exit command each report a distinct analytics tag,
 * then call one shared navigation method. That method returns to the hub view model on Android and
 * to ProfileViewModel on every other platform. SetUp must run before the view uses ExitCommand.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Profile;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.BottomNavigation;
using System.Threading.Tasks;

namespace SolsaVia.Core.ViewModels.Profile
{
    public class UpdateAddressSuccessViewModel : BaseSolsaViaViewModel
    {
        private readonly IDeviceInfo _deviceInfo;

        public UpdateAddressSuccessViewModel(
            IAnalyticsTracker analyticsTracker,
            IUpdateAddressSuccessChildViewModel childViewModel,
            IDeviceInfo deviceInfo
        ) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
            _deviceInfo = deviceInfo;
        }

        public IAsyncCommand ExitCommand { get; private set; }
        public IUpdateAddressSuccessChildViewModel ChildViewModel { get; }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            // Reported as page state when the view initializes, separate from the tap tags.
            AnalyticsTracker.ReportAppState(UpdateAddressSuccessTags.UpdateAddressSuccessPageTag);
        }

        public void SetUp()
        {
            ExitCommand = new NonMvvmCrossAsyncCommand(OnExit);
            // The child triggers this callback itself when the user taps back-to-profile.
            ChildViewModel.SetUp(OnBackToProfile);
        }

        private Task OnBackToProfile()
        {
            AnalyticsTracker.ReportUserAction(UpdateAddressSuccessTags.BackToProfileTappedTag);
            return OnNavigateToProfile();
        }

        /// <summary>
        /// Only the analytics tag differs from OnBackToProfile; the navigation is shared.
        /// </summary>
        private Task OnExit()
        {
            AnalyticsTracker.ReportUserAction(UpdateAddressSuccessTags.CloseTappedTag);
            return OnNavigateToProfile();
        }

        private Task OnNavigateToProfile()
        {
            // Android goes back to the hub view model. Every other platform value goes to
            // ProfileViewModel, whose ViewIsVisible reloads the stored customer so that the
            // displayed address can change.
            if (_deviceInfo.Platform == Platform.Android)
            {
                SimpleNavigator.NavigateBackToOrNew<AppNavigationHubViewModel>();
            }
            else
            {
                SimpleNavigator.NavigateBackToOrNew<ProfileViewModel>();
            }

            return Task.CompletedTask;
        }
    }
}
