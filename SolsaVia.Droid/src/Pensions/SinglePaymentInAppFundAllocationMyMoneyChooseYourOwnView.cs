/*
 * Shows the fund allocation step where the user chooses their own funds for a single payment.
 * OnCreate inflates the layout, sets a toolbar with an up button and a fixed title, runs
 * ViewModel.SetUp, and passes ViewModel.ChildViewModel with the BindingBuilder to the embedded
 * child view. A cancel menu item runs the view model's ExitCommand.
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
    public class SinglePaymentInAppFundAllocationMyMoneyChooseYourOwnView : BaseSolsaViaView<SinglePaymentInAppFundAllocationMyMoneyChooseYourOwnViewModel>
    {
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Inflates cancel_menu, and the base call decides whether the menu is shown.
            MenuInflater.Inflate(Resource.Menu.cancel_menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Handles only cancel, and the up button and any other item go to the base class.
            if (item.ItemId == Resource.Id.action_cancel)
            {
                // With ?., a null ExitCommand does nothing, but true is still returned so the item
                // counts as handled.
                ViewModel.ExitCommand?.ExecuteAsync();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            // The layout must be set first because the toolbar and child view are found by id in
            // it.
            SetContentView(Resource.Layout.single_payment_in_app_fund_allocation_choose_your_own);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = ViewTitleStrings.SinglePaymentRequestTitle;

            // SetUp must come before ChildViewModel is handed to the child view, so the child view
            // gets the view model after its setup.
            ViewModel.SetUp();
            // Passes only BindingBuilder, and the child view's SetUp here takes no Binder.
            FindViewById<SinglePaymentFundAllocationMyMoneyChooseYourOwnChildView>(Resource.Id.single_payment_in_app_fund_allocation_child_view).SetUp(ViewModel.ChildViewModel, BindingBuilder);
        }
    }
}
