using Android.App;
using Android.Content.PM;
using Android.Views;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using Bellalin.Mobile.Views.Droid.Mvx.Pension;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
    /// <summary>
    /// Where a Unisure one-off payment goes (the child view model's content), with the payment
    /// screens' cancel menu.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
    public class SinglePaymentInAppFundAllocationUnisureChooseYourOwnView : BaseSolsaViaView<SinglePaymentInAppFundAllocationUnisureChooseYourOwnViewModel>
    {
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.cancel_menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.action_cancel)
            {
                ViewModel.ExitCommand?.ExecuteAsync();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.single_payment_in_app_fund_allocation_unisure_choose_your_own_view);
            SetSupportActionBar(FindViewById<Toolbar>(Resource.Id.toolbar));
            SupportActionBar.Title = SinglePaymentInAppCommonStrings.PageTitle;

            ViewModel.SetUp();
            FindViewById<SinglePaymentFundAllocationUnisureChooseYourOwnChildView>(Resource.Id.childView).SetUp(ViewModel.ChildViewModel, BindingBuilder);
        }
    }
}
