/*
 * Profile tab that shows the stored customer's name, date of birth, address, email and username,
 * and exposes commands for changing details, paperless preferences and the address. SetUp loads
 * the customer, creates the two fixed commands, and then asks the server which channel handles
 * address changes, with a progress popup and a timeout. Only after all this does it raise one
 * notification for every property. ViewIsVisible reloads only the displayed fields. The
 * edit-address command is decided once, in SetUp, and is not looked up again.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Threading;
using Bellalin.Mobile.Behaviors.Customer;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.ProfileChange;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.ViewModels.Mvx;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.Commands.Profile;
using SolsaVia.Core.Models;
using CommonStrings = SolsaVia.Core.StringResources.CommonStrings;

namespace SolsaVia.Core.ViewModels.Profile
{
    public class ProfileViewModel : BaseSolsaViaViewModel
    {
        private readonly IBasicRepository<AppUser> _appUserRepository;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IProfileCommandCreator _profileCommandCreator;
        private readonly IProfileChangeBehavior _profileChangeBehavior;
        private readonly ICancellationTokenSourceProvider _cancellationTokenSourceProvider;
        /// <summary>
        /// Supplies DefaultTimeoutSeconds, the limit used for the address-channel lookup.
        /// </summary>
        private readonly ServerConfiguration _serverConfiguration;
        private readonly ISimplePopupPresenter _simplePopupPresenter;
        private readonly AppConfiguration _appConfiguration;
        public ProfileViewModel(
            IAnalyticsTracker analyticsTracker,
            IBasicRepository<AppUser> appUserRepository,
            IBasicRepository<Customer> customerRepository,
            IProfileCommandCreator profileCommandCreator,
            IProfileChangeBehavior profileChangeBehavior,
            ICancellationTokenSourceProvider cancellationTokenSourceProvider,
            ServerConfiguration serverConfiguration,
            ISimplePopupPresenter simplePopupPresenter,
            AppConfiguration appConfiguration)
            : base(analyticsTracker)
        {
            _appUserRepository = appUserRepository;
            _customerRepository = customerRepository;
            _profileCommandCreator = profileCommandCreator;
            _profileChangeBehavior = profileChangeBehavior;
            _cancellationTokenSourceProvider = cancellationTokenSourceProvider;
            _serverConfiguration = serverConfiguration;
            _simplePopupPresenter = simplePopupPresenter;
            _appConfiguration = appConfiguration;
        }

        /// <summary>
        /// These text properties stay null until ShowCustomer first runs; ViewIsVisible treats a
        /// non-null Name as proof of that.
        /// </summary>
        public string Name { get; private set; }
        public string DateOfBirth { get; private set; }
        public string Address { get; private set; }
        public string Email { get; private set; }
        public string Username { get; private set; }

        /// <summary>
        /// False whenever the channel lookup failed or returned a channel other than App or Web,
        /// because the command is then null.
        /// </summary>
        public bool CanEditAddress => EditAddressCommand != null;
        public IAsyncCommand EditAddressCommand { get; private set; }
        public IAsyncCommand ChangeDetailsCommand { get; private set; }
        public IAsyncCommand PaperlessPreferencesCommand { get; private set; }

        public async Task SetUp()
        {
            // Runs before the popup is shown, so the customer fields are filled even when the
            // channel lookup later fails.
            await ShowCustomer();

            ChangeDetailsCommand = _profileCommandCreator.CreateChangeDetailsCommand();
            PaperlessPreferencesCommand = _profileCommandCreator.CreateEditPaperlessPreferencesCommand();
            await SetUpEditAddressCommand();

            // A single change notification for every property comes after all of them are set, so
            // bindings never see a half-filled profile.
            await this.RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Shown again (e.g. back from the address change), the tab reads the stored customer
        /// again; before SetUp has run there is nothing to refresh.
        /// </summary>
        public override async void ViewIsVisible()
        {
            base.ViewIsVisible();
            // Name is built from an interpolated string, which is never null, so this check passes
            // once ShowCustomer has assigned it.
            if (Name != null)
            {
                await ShowCustomer();
                await this.RaiseAllPropertiesChanged();
            }
        }

        private async Task ShowCustomer()
        {
            Customer customer = await _customerRepository.Get<Customer>();
            ProfileInfo profileInfo = customer.Profile;

            // With Title "Mr", FirstName "Ann" and LastName "Lee" this gives "Mr Ann Lee". A null
            // part becomes empty text, so without a title the result is " Ann Lee".
            Name = $"{profileInfo.Name.Title} {profileInfo.Name.FirstName} {profileInfo.Name.LastName}";
            // A missing date of birth shows as an empty string instead of a formatted date.
            DateOfBirth = !profileInfo.DateOfBirth.HasValue
                              ? string.Empty
                              : profileInfo.DateOfBirth.Value.ToString(ProfileStringResources.DateOfBirthFormat);
            Address = profileInfo.Address.ValueConverter(AddressDisplayType.MultiLine);
            Email = profileInfo.Email;

            // The username comes from a separate app-user repository, not from the customer
            // profile.
            AppUser user = await _appUserRepository.Get<AppUser>();
            Username = user.Username;
        }

        private async Task SetUpEditAddressCommand()
        {
            await _simplePopupPresenter.ShowProgressAsync(CommonStrings.FirstLoadingMessage);
            // The token source is created after the popup appears and is disposed only after the
            // finally block has dismissed it.
            using (CancellationTokenSource cancellationTokenSource =
                _cancellationTokenSourceProvider.GetCancellationTokenSource(
                    _serverConfiguration.Api.DefaultTimeoutSeconds))
            {
                // If this call throws, including on cancellation when the timeout passes, no edit
                // route is offered and the popup is still dismissed.
                try
                {
                    Channel channel = await _profileChangeBehavior.GetAddressChangeChannelAsync(cancellationTokenSource.Token);
                    switch (channel)
                    {
                        // With the App channel, the feature toggle chooses between in-app editing
                        // and the web route. Turning the toggle off sends App users down the same
                        // web route as the Web channel.
                        case Channel.App:
                            if (_appConfiguration.FeatureToggles.EditAddressEnabled)
                            {
                                EditAddressCommand = _profileCommandCreator.CreateEditAddressCommand();
                            }
                            else
                            {
                                EditAddressCommand = _profileCommandCreator.CreateEditAddressViaWebCommand();
                            }
                            break;
                        case Channel.Web:
                            EditAddressCommand = _profileCommandCreator.CreateEditAddressViaWebCommand();
                            break;
                        // Any other channel value hides the edit option by leaving the command
                        // null.
                        default:
                            EditAddressCommand = null;
                            break;
                    }
                }
                catch (Exception)
                {
                    EditAddressCommand = null;
                }
                finally
                {
                    await _simplePopupPresenter.DismissProgressAsync();
                }
            }
        }
    }
}
