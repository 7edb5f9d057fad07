/*
 * Shows the submit step of a single payment request as a child view bound to the view model's
 * child view model. The toolbar has an up arrow and a help item that runs the view model's exit
 * command.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Bellalin.Mobile.Views.Droid.Mvx.Pension;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
    [Activity(
        Theme = "@style/Theme.Primary.Light",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class SinglePaymentSubmitMyMoneyView : BaseSolsaViaView<SinglePaymentSubmitMyMoneyViewModel>
    {
        /// <summary>
        /// Adds the help item before the base class builds the rest of the menu.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.NeedHelpMenu, menu);

            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.needHelpButton:
                    // Not awaited, and skipped when no exit command is set. The item is reported
                    // as handled either way.
                    ViewModel.ExitCommand?.ExecuteAsync();

                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_single_payment_mymoney_submit);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = ViewTitleStrings.SinglePaymentRequestTitle;

            // Runs before the child view is set up with ChildViewModel, so the child gets the
            // state that SetUp leaves.
            ViewModel.SetUp();

            var singlePaymentSubmitMyMoneyChildView = FindViewById<SinglePaymentSubmitMyMoneyChildView>(Resource.Id.includedSinglePaymentSubmitMyMoneyChildView);
            singlePaymentSubmitMyMoneyChildView.SetUp(ViewModel.ChildViewModel);
        }
    }
}
