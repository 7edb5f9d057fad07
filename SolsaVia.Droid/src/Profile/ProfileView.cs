/*
 * Shows the user's profile as a fragment in the bottom navigation hub, which reads its toolbar
 * settings from ToolbarConfig. OnCreateView inflates the layout, fills fixed labels from string
 * resources, and binds the name, date of birth, address, email and username fields. It also binds
 * the change-details button to its command and the change-password button's visibility to
 * CanEditAddress. The paperless preferences command is bound to a property whose setter rebuilds
 * that list item. A click handler on the address container is added in OnCreateView and removed in
 * OnDestroyView. SetUp is started at the end without being awaited.
 */
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Presentation.Droid.Details.CallToAction;
using Bellalin.Mobile.Presentation.Droid.Details.Header;
using Bellalin.Mobile.Presentation.Droid.Lists;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.BottomNavigation;
using AndroidX.AppCompat.Content.Res;
using Google.Android.Material.Button;
using Bellalin.Mobile.Views.Droid.Mvx.Profile;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Profile;
using static SolsaVia.Core.StringResources.ViewTitleStrings;

namespace SolsaVia.Droid.Views.Profile
{
    public class ProfileView : BaseFragment<ProfileViewModel>, INavigationHubFragment
    {
        /// <summary>
        /// Backing field for PaperlessPreferencesCommand. Assign through the property so the list
        /// item is rebuilt.
        /// </summary>
        IAsyncCommand _paperlessPreferencesCommand;
        View _addressContainer;
        SelectableListItem _labelProfilePaperlessPreferences;

        public IAsyncCommand PaperlessPreferencesCommand
        {
            get => _paperlessPreferencesCommand;
            // The setter needs _labelProfilePaperlessPreferences, which OnCreateView assigns
            // before creating the binding that calls it.
            set
            {
                _paperlessPreferencesCommand = value;
                SetUpPaperlessPreferencesListItem();
            }
        }
        /// <summary>
        /// A new configuration is built on each access, using the primary theme and the profile
        /// title.
        /// </summary>
        public ToolbarConfiguration ToolbarConfig => new ToolbarConfiguration(ToolbarTheme.Primary, ProfileTitle);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The layout is not attached to the container here. The view is returned for the
            // fragment manager to attach.
            var view = inflater.Inflate(Resource.Layout.view_profile, container, false);

            // Labels are set once from string resources and are not bound.
            view.FindViewById<TextView>(Resource.Id.profileHeaderField).Text = ProfileStringResources.PersonalDetails;
            view.FindViewById<TextView>(Resource.Id.profileNameLabel).Text = ProfileStringResources.Name;
            view.FindViewById<TextView>(Resource.Id.profileDateOfBirthLabel).Text = ProfileStringResources.DateOfBirth;
            view.FindViewById<TextView>(Resource.Id.profileAddressLabel).Text = ProfileStringResources.Address;
            view.FindViewById<TextView>(Resource.Id.profileEmailLabel).Text = ProfileStringResources.Email;
            view.FindViewById<TextView>(Resource.Id.profileUsernameLabel).Text = ProfileStringResources.Username;
            view.FindViewById<TextView>(Resource.Id.preferencesTitle).Text = ProfileStringResources.Preferences;

            var nameField = view.FindViewById<TextView>(Resource.Id.profileNameField);
            var dateOfBirthField = view.FindViewById<TextView>(Resource.Id.profileDateOfBirthField);
            var addressField = view.FindViewById<TextView>(Resource.Id.profileAddressField);
            var emailField = view.FindViewById<TextView>(Resource.Id.profileEmailField);
            var usernameField = view.FindViewById<TextView>(Resource.Id.profileUsernameField);
            var changeDetailsButton = view.FindViewById<MaterialButton>(Resource.Id.changeDetailsButton);
            var changePasswordButton = view.FindViewById<TextView>(Resource.Id.profileChangePasswordButton);

            _addressContainer = view.FindViewById<View>(Resource.Id.profileAddressContainer);
            // This subscription is paired with the removal in OnDestroyView. Without that removal,
            // a recreated view would add handlers again.
            _addressContainer.Click += AddressContainer_OnClick;

            // This must be assigned before the PaperlessPreferencesCommand binding below, whose
            // action runs the property setter.
            _labelProfilePaperlessPreferences = view.FindViewById<SelectableListItem>(Resource.Id.labelProfilePaperlessPreferences);

            changeDetailsButton.Text = ProfileStringResources.ChangeDetails;

            BindingBuilder.Using<TextView, ProfileViewModel>().Bind(addressField).To(ViewModel, vm => vm.Address)
                .Apply();

            BindingBuilder.Using<TextView, ProfileViewModel>().Bind(nameField).To(ViewModel, vm => vm.Name).Apply();
            BindingBuilder.Using<TextView, ProfileViewModel>().Bind(dateOfBirthField).To(ViewModel, vm => vm.DateOfBirth).Apply();
            BindingBuilder.Using<TextView, ProfileViewModel>().Bind(emailField).To(ViewModel, vm => vm.Email).Apply();
            BindingBuilder.Using<TextView, ProfileViewModel>().Bind(usernameField).To(ViewModel, vm => vm.Username).Apply();

            BindingBuilder.Using<Button, ProfileViewModel>().Bind(changeDetailsButton).To(ViewModel, vm => vm.ChangeDetailsCommand).Apply();

            // The change-password button is shown or hidden by CanEditAddress, the same flag that
            // gates address clicks.
            BindingBuilder.Using<TextView, ProfileViewModel>().Bind(changePasswordButton).To(ViewModel, vm => vm.CanEditAddress)
                .ForCharacteristic(BoundCharacteristic.Visibility)
                .Apply();


            // Each change of the view model's PaperlessPreferencesCommand is routed through the
            // PaperlessPreferencesCommand setter.
            Binder.BindPropertyToAction<ProfileViewModel, IAsyncCommand>(new PropertyToActionBindingDescription<ProfileViewModel, IAsyncCommand>()
            {
                Action = asyncCommand => PaperlessPreferencesCommand = asyncCommand,
                SourcePropertyExpression = vm => vm.PaperlessPreferencesCommand,
                SourceObject = ViewModel
            });

            // The returned task is not awaited, so the view is returned before set-up finishes.
            // Values then arrive through the bindings above.
            ViewModel.SetUp().ConfigureAwait(false);

            return view;
        }

        void AddressContainer_OnClick(object sender, System.EventArgs e)
        {
            // Clicks are ignored while address editing is not allowed.
            if (this.ViewModel.CanEditAddress)
            {
                // A null command is skipped by the null-conditional call. The task is not awaited.
                this.ViewModel.EditAddressCommand?.ExecuteAsync().ConfigureAwait(false);
            }
        }

        public override void OnDestroyView()
        {
            // The handler is removed before the base teardown, so the destroyed view no longer
            // refers to this fragment.
            _addressContainer.Click -= AddressContainer_OnClick;
            base.OnDestroyView();
        }

        void SetUpPaperlessPreferencesListItem()
        {
            // The item gets its title and edit text from string resources and its command straight
            // from the view model.
            _labelProfilePaperlessPreferences.SetUp(ProfileStringResources.PaperlessPreferences,
                ViewModel.PaperlessPreferencesCommand,
                ProfileStringResources.Edit);
        }
    }
}
