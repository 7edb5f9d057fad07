/*
 * Shows a payment screen whose content is a child view bound to the view model's child view model.
 * The help menu item and the back button both leave the decision to exit to the view model's exit
 * command.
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
    public class SinglePaymentBacsPayUnisureView : BaseSolsaViaView<SinglePaymentBacsPayUnisureViewModel>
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
                    // Started without awaiting. The null-conditional skips the call when no exit
                    // command is set, but the item still counts as handled.
                    ViewModel.ExitCommand?.ExecuteAsync();

                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }
        public override void OnBackPressed()
        {
            // base is not called, so the activity does not finish by itself. With no exit command
            // set, a back press does nothing.
            ViewModel.ExitCommand?.ExecuteAsync();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_single_payment_mypaybacs_unisure);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(false);
            SupportActionBar.Title = SinglePaymentInAppCommonStrings.PageTitle;

            // Runs before the child view is set up, so the child is bound to the view model's
            // state after SetUp.
            ViewModel.SetUp();

            var singlePaymentBacsPayUnisureChildView = FindViewById<SinglePaymentBacsPayUnisureChildView>(Resource.Id.includedSinglePaymentMyPayBacsUnisureChildView);
            singlePaymentBacsPayUnisureChildView.SetUp(ViewModel.ChildViewModel, BindingBuilder);
        }
    }
}
