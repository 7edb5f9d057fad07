/*
 * Shows a variant of the single payment detail step. OnCreate inflates the layout, runs
 * ViewModel.SetUp, takes the toolbar title from the view model, and hands ViewModel.ChildViewModel
 * with the binding helpers to an embedded child view. No up button is enabled here, and the cancel
 * menu item runs ExitCommand.
 */
using Android.App;
using Android.Content.PM;
using Android.Views;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Presentation.Resources.Accessibility;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using Bellalin.Mobile.Views.Droid.Mvx.Pension;
using SolsaVia.Core.ViewModels.Pensions;
using SolsaVia.Droid.Views.Components.Mvx;

namespace SolsaVia.Droid.Views.Pensions
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
    public class SinglePaymentInAppDetailUnisureView : BaseSolsaViaView<SinglePaymentInAppDetailUnisureViewModel>
    {
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Inflates cancel_menu, and the base call then decides whether the menu is shown.
            MenuInflater.Inflate(Resource.Menu.cancel_menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.action_cancel)
            {
                // A null ExitCommand does nothing, yet the item is still consumed by returning
                // true.
                ViewModel.ExitCommand?.ExecuteAsync();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.single_payment_in_app_detail_unisure);

            // SetUp runs before the toolbar is configured because the title is read from
            // ViewModel.PageTitle. Moving the toolbar code above this call would read PageTitle
            // before setup.
            ViewModel.SetUp();

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.Title = ViewModel.PageTitle;
            // Passes the child view model together with BindingBuilder and Binder so the child
            // view can bind its own elements.
            FindViewById<SinglePaymentInAppDetailUnisureChildView>(Resource.Id.single_payment_in_app_detail_unisure_child_view).SetUp(ViewModel.ChildViewModel, BindingBuilder, Binder);
        }
    }
}
