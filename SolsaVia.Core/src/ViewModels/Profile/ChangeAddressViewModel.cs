/*
 * Hosts the child view model of the change-address screen and turns its callbacks into navigation.
 * The child reports retrieved addresses, which open SelectAddressViewModel, and a can't-find
 * request, which opens CantFindAddressViewModel. Analytics tags are reported when the page is
 * initialized and for each user action. SetUp creates the exit command and wires the callbacks and
 * events, and ViewWillBeCleanedUp detaches the event handler. Closing goes to
 * AppNavigationHubViewModel on Android and to ProfileViewModel on every other platform.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Profile;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.BottomNavigation;
using System.Threading.Tasks;

namespace SolsaVia.Core.ViewModels.Profile
{
    public class ChangeAddressViewModel : BaseSolsaViaViewModel
    {
        private readonly IDeviceInfo _deviceInfo;

        public ChangeAddressViewModel(IAnalyticsTracker analyticsTracker, IChangeAddressChildViewModel childViewModel, IDeviceInfo deviceInfo) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
            _deviceInfo = deviceInfo;
        }

        public IAsyncCommand ExitCommand { get; private set; }
        public IChangeAddressChildViewModel ChildViewModel { get; }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            // Reported once per initialization as page state, separate from the user-action tags
            // below.
            AnalyticsTracker.ReportAppState(ChangeAddressTags.ChangeAddressPageTag);
        }

        public override void ViewWillBeCleanedUp()
        {
            // Removes the handler added in SetUp so the child does not keep this view model
            // reachable.
            ChildViewModel.UserEvent -= ChildViewModelOnUserEvent;
            base.ViewWillBeCleanedUp();
        }

        public void SetUp()
        {
            ExitCommand = new NonMvvmCrossAsyncCommand(OnExitCommand);
            // The child calls these delegates back later; the view model does no address lookup
            // itself.
            ChildViewModel.SetUp(OnAddressesRetrieved, OnCantFindAddress);
            ChildViewModel.UserEvent += ChildViewModelOnUserEvent;
        }

        private void OnCantFindAddress()
        {
            AnalyticsTracker.ReportUserAction(ChangeAddressTags.CantFindAddressTappedTag);
            SimpleNavigator.NavigateTo<CantFindAddressViewModel>();
        }

        private Task OnExitCommand()
        {
            AnalyticsTracker.ReportUserAction(ChangeAddressTags.ChangeAddressCloseActionTag);

            // Android returns to the hub view model, while every other platform value returns to
            // ProfileViewModel.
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

        private void OnAddressesRetrieved(IList<Bellalin.Mobile.Models.Address> addresses)
        {
            // The list is encoded into a navigation dictionary, which SelectAddressViewModel.SetUp
            // decodes through GetNavigationContext.
            SimpleNavigator.NavigateTo<SelectAddressViewModel>(new SelectAddressNavigationData
            {
                Addresses = addresses
            }.EncodeIntoDictionary());
        }

        private void ChildViewModelOnUserEvent(
                object sender,
                ChangeAddressUserEventType e
        )
        {
            switch (e)
            {
                // AddressSelected reports nothing, and values that are not listed here are
                // ignored.
                case ChangeAddressUserEventType.AddressSelected:
                    break;
                case ChangeAddressUserEventType.FindAddress:
                    AnalyticsTracker.ReportUserAction(ChangeAddressTags.ChangeAddressFindAddressActionTag);
                    break;
            }
        }
    }
}
