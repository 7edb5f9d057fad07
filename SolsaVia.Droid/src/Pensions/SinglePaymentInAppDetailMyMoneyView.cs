/*
 * Shows a detail step of a single payment request. OnCreate inflates the layout, sets a toolbar
 * with an up button and a fixed title, runs ViewModel.SetUp, and then passes
 * ViewModel.ChildViewModel and the binding helpers to an embedded child view that renders the
 * content. A cancel menu item runs the view model's ExitCommand.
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
    public class SinglePaymentInAppDetailMyMoneyView : BaseSolsaViaView<SinglePaymentInAppDetailMyMoneyViewModel>
    {
        /// <summary>
        /// Adds the cancel item before the base call, and the base call decides the return value
        /// that controls whether the menu is shown.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.cancel_menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Only the cancel item is handled here, and every other item, including the up button,
            // goes to the base class.
            if (item.ItemId == Resource.Id.action_cancel)
            {
                // With ?., a null ExitCommand does nothing, but the item is still reported as
                // handled. The task from ExecuteAsync is not awaited.
                ViewModel.ExitCommand?.ExecuteAsync();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.single_payment_in_app_detail_myMoney);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = ViewTitleStrings.SinglePaymentRequestTitle;

            // SetUp must run before ChildViewModel is passed on, so the child view gets the view
            // model after its setup.
            ViewModel.SetUp();
            // The child view receives this activity's BindingBuilder and Binder so it can create
            // its own bindings.
            FindViewById<SinglePaymentDetailsMyMoneyChildView>(Resource.Id.single_payment_details_mymoney_child_view).SetUp(ViewModel.ChildViewModel, BindingBuilder, Binder);
        }
    }
}
