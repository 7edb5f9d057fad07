/*
 * Shows the address confirmation screen as a portrait activity. OnCreate inflates the layout and
 * runs the view model's SetUp straight away. It then configures the toolbar with a localized title
 * and an up arrow, and finally binds the child view to ChildViewModel. Tapping the close item
 * starts ExitCommand, while other items, such as the up arrow, go to the base activity.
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

    [Activity(Theme = "@style/Theme.Primary", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ConfirmAddressView : BaseSolsaViaView<ConfirmAddressViewModel>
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
                // The command is not awaited, so the handler returns at once. With no ExitCommand
                // the tap is ignored but still reported as handled, so the base class never sees
                // it.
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
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            this.SetContentView(Resource.Layout.confirm_address_view);
            this.ViewModel.SetUp();

            var toolbar = this.FindViewById<global::AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.confirm_address_toolbar);
            this.SetSupportActionBar(toolbar);
            this.SupportActionBar.Title = ConfirmAddressStrings.ConfirmAddress;
            this.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            var childView = this.FindViewById<ConfirmAddressChildView>(Resource.Id.child_view);

            childView.SetUp(this.ViewModel.ChildViewModel);
        }
    }
}
