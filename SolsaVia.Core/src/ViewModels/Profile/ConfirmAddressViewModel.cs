/*
 * Confirms an address change. It reads the old and new addresses that SelectAddressViewModel
 * placed in the navigation data and passes them to the child view model, along with an edit
 * callback and an update callback. The update result decides whether the success screen or the
 * failure screen opens next. SetUp must run before the view uses ExitCommand, since it creates
 * that command and reads the navigation context.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Profile;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.BottomNavigation;

namespace SolsaVia.Core.ViewModels.Profile
{
    public class ConfirmAddressViewModel : BaseSolsaViaViewModel
    {
        private readonly IDeviceInfo _deviceInfo;

        public ConfirmAddressViewModel(IAnalyticsTracker analyticsTracker, IConfirmAddressChildViewModel childViewModel, IDeviceInfo deviceInfo) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
            _deviceInfo = deviceInfo;
        }

        public IAsyncCommand ExitCommand { get; private set; }
        public IConfirmAddressChildViewModel ChildViewModel { get; }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(ConfirmAddressTags.ConfirmAddressPageTag);
        }

        public void SetUp()
        {
            ExitCommand = new NonMvvmCrossAsyncCommand(OnExitCommand);
            // Expects the dictionary built in SelectAddressViewModel.OnAddressSelected. OldAddress
            // there is the address stored on the customer profile, and NewAddress is the entry the
            // user picked.
            ConfirmAddressNavigationData navigationData = GetNavigationContext<ConfirmAddressNavigationData>();
            Address oldAddress = navigationData.OldAddress;
            Address newAddress = navigationData.NewAddress;

            ChildViewModel.SetUp(oldAddress, newAddress, OnEditAddress, OnUpdateAddress);
        }

        private Task OnExitCommand()
        {
            AnalyticsTracker.ReportUserAction(ConfirmAddressTags.ConfirmAddressCloseActionTag);

            // Same platform rule as the other address screens: the hub view model on Android, and
            // ProfileViewModel on every other platform.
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

        private Task OnEditAddress()
        {
            AnalyticsTracker.ReportUserAction(ConfirmAddressTags.ConfirmAddressEditActionTag);
            // Goes back to the change-address screen so that the user can search again.
            SimpleNavigator.NavigateBackToOrNew<ChangeAddressViewModel>();

            return Task.CompletedTask;
        }

        /// <summary>
        /// The update tag is reported before the outcome is checked, so it is recorded for both
        /// results.
        /// </summary>
        private Task OnUpdateAddress(Result result)
        {
            AnalyticsTracker.ReportUserAction(ConfirmAddressTags.ConfirmAddressUpdateAddressActionTag);

            // A null Error counts as success. Any non-null error, of whatever kind, opens the
            // failure screen.
            if (result.Error == null)
            {
                SimpleNavigator.NavigateTo<UpdateAddressSuccessViewModel>();
            }
            else
            {
                SimpleNavigator.NavigateTo<UpdateAddressFailureViewModel>();
            }

            return Task.CompletedTask;
        }
    }
}
