/*
 * Portrait activity with the same menu handling as the success screen, where the exit item runs
 * the child view model's ExitCommand. OnCreate sets the layout and the toolbar title without
 * changing the up button, then runs ViewModel.SetUp before the child view is set up.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.ViewModels.Resources.Support;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.Support;
using SolsaVia.Core.ViewModels.Support;

namespace SolsaVia.Droid.Views.Support
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
    public class DeleteAccountView : BaseView<DeleteAccountViewModel>
    {
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.DeleteAccountMenu, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.exitDeleteAccount)
            {
                ViewModel.ChildViewModel.ExitCommand.ExecuteAsync();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.DeleteAccountView);

            // Android.Widget and AndroidX.AppCompat.Widget are both imported and both declare a
            // Toolbar. The name is fully qualified to pick the AndroidX class that
            // SetSupportActionBar takes.
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.Toolbar);
            SetSupportActionBar(toolbar);
            if (SupportActionBar != null)
            {
                SupportActionBar.Title = DeleteAccountStrings.Title;
            }

            ViewModel.SetUp();

            // Among these screens, only this child also receives Binder. The lookup has no null
            // check, so a missing ChildView throws.
            FindViewById<DeleteAccountChildView>(Resource.Id.ChildView)
                .SetUp(ViewModel.ChildViewModel, BindingBuilder, Binder);
        }
    }
}
