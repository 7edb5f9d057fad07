/*
 * Shows the screen for editing the fund allocation of a single payment. OnCreate inflates the
 * layout, sets a fixed toolbar title, runs ViewModel.SetUp, and hands ViewModel.ChildViewModel
 * with the BindingBuilder to an embedded child view. Unlike the detail screens, this one passes no
 * Binder and enables no up button. A cancel menu item runs ExitCommand.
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
    public class SinglePaymentInAppEditFundAllocationUnisureView : BaseSolsaViaView<SinglePaymentInAppEditFundAllocationUnisureViewModel>
    {
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Adds the cancel item to the options menu, and the base call decides whether the menu
            // is shown.
            MenuInflater.Inflate(Resource.Menu.cancel_menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Only cancel is handled here, and every other item goes to the base class.
            if (item.ItemId == Resource.Id.action_cancel)
            {
                // A null ExitCommand is skipped, but the item is still consumed.
                ViewModel.ExitCommand?.ExecuteAsync();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            // The layout must be set before the toolbar and child view are looked up by id.
            SetContentView(Resource.Layout.single_payment_in_app_fund_allocation_unisure);
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.Title = SinglePaymentInAppEditFundAllocationStrings.Title;

            // SetUp runs before ChildViewModel is read, so the child view is given the view model
            // after its setup.
            ViewModel.SetUp();
            // Only BindingBuilder is passed, because this child view's SetUp takes no Binder.
            FindViewById<SinglePaymentEditFundAllocationUnisureChildView>(Resource.Id.single_payment_in_app_fund_allocation_unisure_child_view).SetUp(ViewModel.ChildViewModel, BindingBuilder);
        }
    }
}
