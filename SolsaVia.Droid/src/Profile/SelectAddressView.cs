/*
 * Presents the address selection screen in portrait. OnCreate sets the layout and calls the view
 * model's SetUp. It then attaches the toolbar with a localized title and an up arrow, and passes
 * ChildViewModel to the child view, which therefore receives it after setup. Only the close item
 * is handled here, by starting ExitCommand; anything else is left to the base activity.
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
    public class SelectAddressView : BaseSolsaViaView<SelectAddressViewModel>
    {
        /// <inheritdoc/>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Adds the close item to the menu, but the base result still decides whether the menu
            // shows.
            this.MenuInflater.Inflate(Resource.Menu.close_menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <inheritdoc/>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            bool handled;
            if (item.ItemId == Resource.Id.close_action)
            {
                // The command runs without being awaited. A null ExitCommand leaves the tap as a
                // handled no-op.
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

            this.SetContentView(Resource.Layout.select_address_view);
            this.ViewModel.SetUp();

            var toolbar = this.FindViewById<global::AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.select_address_toolbar);
            this.SetSupportActionBar(toolbar);
            this.SupportActionBar.Title = SelectAddressStrings.SelectAddress;
            this.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            var childView = this.FindViewById<SelectAddressChildView>(Resource.Id.child_view);

            childView.SetUp(this.ViewModel.ChildViewModel);
        }
    }
}
