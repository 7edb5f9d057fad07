/*
 * Shows the managed fund allocation step of a single payment request. OnCreate inflates the
 * layout, sets a toolbar with an up button and a fixed title, runs ViewModel.SetUp, and passes
 * ViewModel.ChildViewModel with the BindingBuilder to the embedded child view. A cancel menu item
 * runs ExitCommand.
 */
using Android.App;
using Android.Content.PM;
using Android.Views;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Presentation.Resources.Accessibility;
using Bellalin.Mobile.Views.Droid.Mvx.Pension;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Pensions;
using SolsaVia.Droid.Views.Components.Mvx;

namespace SolsaVia.Droid.Views.Pensions
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
    public class SinglePaymentInAppFundAllocationMyMoneyManagedView : BaseSolsaViaView<SinglePaymentInAppFundAllocationMyMoneyManagedViewModel>
    {
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Inflates cancel_menu before the base call, which decides whether the menu is shown.
            MenuInflater.Inflate(Resource.Menu.cancel_menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Only the cancel item is consumed here, and all others, including up, go to the base
            // class.
            if (item.ItemId == Resource.Id.action_cancel)
            {
                // A null ExitCommand is skipped, yet true is still returned.
                ViewModel.ExitCommand?.ExecuteAsync();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            // The layout must be set before FindViewById can find the toolbar or the child view.
            SetContentView(Resource.Layout.single_payment_in_app_fund_allocation_myMoneyManaged);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = ViewTitleStrings.SinglePaymentRequestTitle;

            // SetUp runs first so the child view receives ChildViewModel after the view model's
            // setup, and reversing these two lines would change that.
            ViewModel.SetUp();
            // The child view is set up with the BindingBuilder only, and no Binder is passed.
            FindViewById<SinglePaymentFundAllocationMyMoneyManagedChildView>(Resource.Id.single_payment_in_app_fund_allocation_child_view).SetUp(ViewModel.ChildViewModel, BindingBuilder);
        }
    }
}
