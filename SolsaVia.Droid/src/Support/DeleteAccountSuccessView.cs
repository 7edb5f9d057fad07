/*
 * Portrait activity that shows a delete-account menu and a child view, with the up button turned
 * off. OnCreate sets the layout, runs ViewModel.SetUp, and sets up the child view with
 * ChildViewModel and BindingBuilder before the toolbar becomes the action bar. The menu's exit
 * item runs the child view model's ExitCommand.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.ViewModels.Resources.Support;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.Support;
using SolsaVia.Core.ViewModels.Support;

namespace SolsaVia.Droid.Views.Support
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
    public class DeleteAccountSuccessView : BaseView<DeleteAccountSuccessViewModel>
    {
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.DeleteAccountMenu, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Only the exit item is handled here; every other item goes to the base
            // implementation.
            if (item.ItemId == Resource.Id.exitDeleteAccount)
            {
                // The command's task is not awaited, so the item is reported as handled straight
                // away.
                ViewModel.ChildViewModel.ExitCommand.ExecuteAsync();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.DeleteAccountSuccessView);

            ViewModel.SetUp();

            FindViewById<DeleteAccountSuccessChildView>(Resource.Id.ChildView)
                ?.SetUp(ViewModel.ChildViewModel, BindingBuilder);

            var toolbar = FindViewById<Toolbar>(Resource.Id.Toolbar);
            SetSupportActionBar(toolbar);
            if (SupportActionBar != null)
            {
                SupportActionBar.Title = DeleteAccountStrings.Title;
                // Up navigation is off here, while the overview screen turns it on.
                SupportActionBar.SetDisplayHomeAsUpEnabled(false);
            }
        }
    }
}
