/*
 * Runs the can't-find-address screen as a portrait activity. OnCreate inflates the layout and sets
 * up the toolbar with an up arrow and a localized title. It then runs the view model's SetUp and
 * hands the resulting ChildViewModel to the embedded child view. The toolbar's close item routes
 * to the view model's ExitCommand, and every other menu item falls back to the base activity.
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
    public class CantFindAddressView : BaseSolsaViaView<CantFindAddressViewModel>
    {
        private CantFindAddressChildView childView;

        /// <inheritdoc/>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // The close menu is inflated before the base call, and the base call's return value
            // decides whether the options menu is displayed.
            this.MenuInflater.Inflate(Resource.Menu.close_menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <inheritdoc/>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            bool handled;
            if (item.ItemId == Resource.Id.close_action)
            {
                // The command is started without awaiting it. A null ExitCommand makes the tap do
                // nothing, yet the tap still counts as handled.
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
            this.SetContentView(Resource.Layout.cant_find_address_view);

            var toolbar = this.FindViewById<global::AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.cant_find_address_toolbar);
            this.SetSupportActionBar(toolbar);
            if (this.SupportActionBar != null)
            {
                this.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                this.SupportActionBar.Title = CantFindAddressStrings.CantFindYourAddress;
            }

            this.childView = this.FindViewById<CantFindAddressChildView>(Resource.Id.cant_find_address_child_view);
            this.ViewModel.SetUp();

            // The child view receives ChildViewModel only after SetUp has run on the parent view
            // model.
            this.childView.SetUp(this.ViewModel.ChildViewModel);
        }
    }
}
