/*
 * Runs a portrait activity for changing an address. OnCreate inflates the layout, runs the view
 * model's SetUp, titles the toolbar, and hands the view model's child model to the embedded
 * change-address view. A close item in the options menu runs the view model's ExitCommand.
 */
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Presentation.Details.Header;
using Bellalin.Mobile.Presentation.Droid.Details.CallToAction;
using Bellalin.Mobile.Views.Droid.Mvx.Profile;
using SolsaVia.Core.ViewModels.Profile;
using static Bellalin.Mobile.ViewModels.Resources.Profile.ChangeAddressStrings;

namespace SolsaVia.Droid.Views.Profile
{
    [Android.App.Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        Theme = "@style/Theme.Primary")]
    public class ChangeAddressView : BaseSolsaViaView<ChangeAddressViewModel>
    {
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Adds the close item before the base class handles the menu.
            MenuInflater.Inflate(Resource.Menu.close_view_menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.closeView)
            {
                // The command is started without being awaited. The item counts as handled even
                // when no command is set.
                ViewModel.ExitCommand?.ExecuteAsync();
                return true;
            }
            else
            {
                return base.OnOptionsItemSelected(item);
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.view_change_address);

            // SetUp runs before ChildViewModel is read below, so the child view gets whatever
            // SetUp prepared.
            ViewModel.SetUp();

            var toolbarChangeAddress = FindViewById<Toolbar>(Resource.Id.toolbarChangeAddress);
            SetSupportActionBar(toolbarChangeAddress);
            // Unlike the other views, this uses SupportActionBar without a null check.
            SupportActionBar.Title = ChangeAddress;

            FindViewById<ChangeAddressChildView>(Resource.Id.fragmentChangeAddress).SetUp(ViewModel.ChildViewModel);
        }
    }
}
