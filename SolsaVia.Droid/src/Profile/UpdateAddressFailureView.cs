/*
 * Shows the screen that follows a failed address update, in portrait with a light action bar
 * theme. OnCreate sets the layout, runs SetUp, and titles the toolbar before installing it as the
 * action bar. Finally it binds the child view to ChildViewModel. Both the close item and the back
 * button start ExitCommand, so leaving by either goes through the view model.
 */
namespace SolsaVia.Droid.Views.Profile
{
    using Android.App;
    using Android.Content.PM;
    using Android.OS;
    using Android.Views;
    using Bellalin.Mobile.ViewModels.Resources.Profile;
    using Bellalin.Mobile.Views.Droid.Mvx.Profile;
    using SolsaVia.Core.ViewModels.Profile;

    [Activity(Theme = "@style/Theme.Primary.Light.LightActionBar", ScreenOrientation = ScreenOrientation.Portrait)]
    public class UpdateAddressFailureView : BaseSolsaViaView<UpdateAddressFailureViewModel>
    {
        /// <inheritdoc/>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            this.MenuInflater.Inflate(Resource.Menu.close_menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <inheritdoc/>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            bool handled;
            if (item.ItemId == Resource.Id.close_action)
            {
                this.ViewModel.ExitCommand?.ExecuteAsync();
                handled = true;
            }
            else
            {
                handled = base.OnOptionsItemSelected(item);
            }

            return handled;
        }

        /// <inheritdoc/>
        public override void OnBackPressed() => this.ViewModel.ExitCommand?.ExecuteAsync();

        /// <inheritdoc/>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.update_address_failure_view);
            this.ViewModel.SetUp();

            var toolbar = this.FindViewById<global::AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            // The title is set on the toolbar itself before it becomes the action bar, and no up
            // arrow is enabled.
            toolbar.Title = UpdateAddressFailureStrings.UpdateAddressFailure;
            this.SetSupportActionBar(toolbar);
            var childView = this.FindViewById<UpdateAddressFailureChildView>(Resource.Id.child_view);

            childView.SetUp(this.ViewModel.ChildViewModel);
        }
    }
}
