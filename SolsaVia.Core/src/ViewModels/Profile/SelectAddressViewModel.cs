/*
 * Lets the user pick one of the addresses that ChangeAddressViewModel found. The list comes from
 * the navigation data and is passed to the child view model, along with a selection callback and a
 * can't-find callback. Picking an address reads the customer's current address from the repository
 * and opens ConfirmAddressViewModel with the old and new addresses. SetUp must run before the view
 * uses ExitCommand.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Profile;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.BottomNavigation;

namespace SolsaVia.Core.ViewModels.Profile
{
    public class SelectAddressViewModel : BaseSolsaViaViewModel
    {
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IDeviceInfo _deviceInfo;

        public SelectAddressViewModel(IAnalyticsTracker analyticsTracker, IBasicRepository<Customer> customerRepository, ISelectAddressChildViewModel childViewModel, IDeviceInfo deviceInfo) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
            _customerRepository = customerRepository;
            _deviceInfo = deviceInfo;
        }

        public IAsyncCommand ExitCommand { get; private set; }
        public ISelectAddressChildViewModel ChildViewModel { get; }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(SelectAddressTags.SelectAddressPageTag);
        }

        public void SetUp()
        {
            ExitCommand = new NonMvvmCrossAsyncCommand(OnExitCommand);
            // Decodes the dictionary built in ChangeAddressViewModel.OnAddressesRetrieved.
            IList<Address> addresses = GetNavigationContext<SelectAddressNavigationData>().Addresses;

            ChildViewModel.SetUp(addresses, OnAddressSelected, OnCantFindAddress);
        }

        private Task OnExitCommand()
        {
            AnalyticsTracker.ReportUserAction(SelectAddressTags.SelectAddressCloseActionTag);
            // The hub view model on Android, and ProfileViewModel on every other platform.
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

        /// <summary>
        /// The select tag is reported before the repository read, so it is recorded even if that
        /// read fails.
        /// </summary>
        private async Task OnAddressSelected(Address address)
        {
            AnalyticsTracker.ReportUserAction(SelectAddressTags.SelectAddressSelectActionTag);

            // The old address is taken from the stored customer profile at the moment of
            // selection, not from the navigation data.
            Customer customer = await _customerRepository.Get<Customer>();
            ProfileInfo profileInfo = customer.Profile;
            Address oldAddress = profileInfo.Address;

            // Both addresses are encoded into a navigation dictionary, which
            // ConfirmAddressViewModel.SetUp decodes again.
            var navigationData = new ConfirmAddressNavigationData()
            {
                OldAddress = oldAddress,
                NewAddress = address
            }.EncodeIntoDictionary();

            SimpleNavigator.NavigateTo<ConfirmAddressViewModel>(navigationData);
        }

        private void OnCantFindAddress()
        {
            AnalyticsTracker.ReportUserAction(SelectAddressTags.CantFindAddressTappedTag);
            // Opens the same support screen that ChangeAddressViewModel uses for its can't-find
            // action.
            SimpleNavigator.NavigateTo<CantFindAddressViewModel>();
        }
    }
}
