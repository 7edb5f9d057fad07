/*
 * Shows the confirmation after a single payment request, with a child view bound to the view
 * model's child view model as its body. The toolbar has no up arrow and carries a done item
 * instead of a help item; done runs the view model's exit command. Back press is not overridden
 * here.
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
        Theme = "@style/Theme.Secondary",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class SinglePaymentRequestSubmittedMyMoneyView : BaseSolsaViaView<SinglePaymentRequestSubmittedMyMoneyViewModel>
    {
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.MyMoneyDoneMenu, menu);

            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.doneButton:
                    // Skipped when no exit command is set, but the item is still reported as
                    // handled.
                    ViewModel.ExitCommand?.ExecuteAsync();

                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_single_payment_request_submitted_mymoney);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(false);
            SupportActionBar.Title = ViewTitleStrings.SinglePaymentRequestTitle;

            // Runs before the child view is bound, so the child sees the view model's state after
            // SetUp.
            ViewModel.SetUp();

            var singlePaymentRequestSubmittedMyMoneyChildView = FindViewById<SinglePaymentRequestSubmittedMyMoneyChildView>(Resource.Id.includedSinglePaymentRequestSubmittedMyMoneyChildView);
            // Unlike the BACS pay screen, no binding builder is passed to the child.
            singlePaymentRequestSubmittedMyMoneyChildView.SetUp(ViewModel.ChildViewModel);
        }
    }
}
