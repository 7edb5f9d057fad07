/*
 * Prerequisite screen asking the user to allow location access at all times. It shows a
 * coloured-edge container and a go-to-settings action, both from the view model, and a close
 * button bound to CloseCommand. Once the UI is set up, OnCreate starts RecreatedAppCheck. When the
 * activity is being restored from a saved bundle, that check loads the stored customer; if none is
 * found, it logs out and makes the login screen the navigation root.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Behaviors.Logout;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Account;
using SolsaVia.Core.ViewModels.MyDrive.Prerequisites;

namespace SolsaVia.Droid.Views.MyDrive.Prerequisites
{
    [Activity(Theme = "@style/Theme.Primary.Light", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LocationAlwaysPermissionView : BaseSolsaViaView<LocationAlwaysPermissionViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.activity_my_drive_prerequisite_location_always);
            
            var title = FindViewById<TextView>(Resource.Id.label_title);
            // ElementColoredEdgeContainerView is filled entirely from ViewModel.Container after
            // SetUp.
            var container = FindViewById<ElementColoredEdgeContainerView>(Resource.Id.view_my_drive_prerequisite_location_always_container);
            var gotoSettingsButton = FindViewById<ElementActionView>(Resource.Id.view_my_drive_prerequisite_location_always_go_to_settings_action_view);

            var closeButton = FindViewById<ImageButton>(Resource.Id.view_my_drive_prerequisite_location_always_button_close);
            closeButton.SetImageResource(Resource.Drawable.ic_close);
            closeButton.Click += ButtonCloseClick;

            // Must come before Container and GoToSettingsElementAction are read below.
            ViewModel.SetUp();

            title.Text = MyDriveStrings.MyDriveLocationSettingsDescription;
            container.SetUp(ViewModel.Container);
            gotoSettingsButton.SetUp(ViewModel.GoToSettingsElementAction);

            // The returned task is not awaited, so OnCreate completes while the check may still be
            // running.
            RecreatedAppCheck(bundle);
        }

        private void ButtonCloseClick(object sender, EventArgs e)
        {
            ViewModel.CloseCommand.ExecuteAsync();
        }

        /// <summary>
        /// A fresh launch passes a null bundle and skips the whole check; it also skips when the
        /// app container proxy has no instance.
        /// </summary>
        private async Task RecreatedAppCheck(Bundle bundle)
        {
            //if bundle is not null it means that we are blindly trying to restore the state of our activity
            //due to us not respecting the "don't allow application recreation"
            if (bundle != null && AppContainerProxy.Instance != null)
            {
                try
                {
                    // A null customer from the repository is the only case that triggers the
                    // logout path below.
                    var customer = await AppContainerProxy.Instance.GetInstance<IBasicRepository<Customer>>().Get<Customer>();

                    if (customer == null)
                    {
                        var logoutBehavior = AppContainerProxy.Instance.GetInstance<ILogoutBehavior>();
                        var navigator = AppContainerProxy.Instance.GetInstance<ISimpleNavigator>();
                        // Logout is awaited before navigating, so LoginViewModel becomes the root
                        // only after the logout finishes.
                        await logoutBehavior.Logout(true);
                        navigator.NavigateToRoot<LoginViewModel>();
                    }
                }
                catch
                {
                    //we don't need to handle anything here if an exception is thrown, but we need to safeguard this check
                }
            }
        }
    }
}
