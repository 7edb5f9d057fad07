/*
 * Shows the Unisure submit step as a child view bound to the view model's child view model. The
 * toolbar has an up arrow, the shared in-app page title and a help item that runs the view model's
 * exit command.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using Bellalin.Mobile.Views.Droid.Mvx.Pension;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
    [Activity(
        Theme = "@style/Theme.Primary.Light",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class SinglePaymentSubmitUnisureView : BaseSolsaViaView<SinglePaymentSubmitUnisureViewModel>
    {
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
                    // Not awaited. When ExitCommand is null nothing runs, but the item is still
                    // reported as handled.
                    ViewModel.ExitCommand?.ExecuteAsync();

                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_single_payment_submit_unisure);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = SinglePaymentInAppCommonStrings.PageTitle;

            // Runs before the child view is set up with ChildViewModel, so the child receives the
            // state left by SetUp.
            ViewModel.SetUp();

            var singlePaymentSubmitUnisureChildView = FindViewById<SinglePaymentSubmitUnisureChildView>(Resource.Id.includedSinglePaymentSubmitUnisureChildView);
            // Only the child view model is passed; unlike the BACS pay screen, there is no binding
            // builder.
            singlePaymentSubmitUnisureChildView.SetUp(ViewModel.ChildViewModel);
        }
    }
}
