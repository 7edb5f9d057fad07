/*
 * A card-payment screen for a single payment: it sets up the layout and toolbar, calls
 * ViewModel.SetUp, then passes the child view model to a child view. The child view is kept so
 * OnDestroy can pass the teardown on to it. The close item starts the exit command.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Views.Droid.Mvx.Pension;
using SolsaVia.Core.ViewModels.Pensions;
using System.Threading.Tasks;

namespace SolsaVia.Droid.Views.Pensions
{
    [Activity(Theme = "@style/Theme.Primary.Light.AdyenCardDetails", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SinglePaymentCardPayUnisureView : BaseSolsaViaView<SinglePaymentCardPayUnisureViewModel>
    {
        /// <summary>
        /// Stays null if OnCreate never reaches the lookup; OnDestroy checks for this.
        /// </summary>
        private SinglePaymentCardPayUnisureChildView _childView;
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.close, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.close)
            {
                // The exit command is skipped when null and otherwise started without awaiting;
                // the item counts as handled either way.
                ViewModel.ExitCommand?.ExecuteAsync().ConfigureAwait(false);
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.pension_single_payment_card_pay_unisure);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = Bellalin.Mobile.ViewModels.Resources.Pension.SinglePaymentInAppCommonStrings.PageTitle;

            // SetUp runs before the child view is set up, so ChildViewModel is read only after it.
            ViewModel.SetUp();

            _childView = FindViewById<SinglePaymentCardPayUnisureChildView>(Resource.Id.childView);
            _childView.SetUp(ViewModel.ChildViewModel);
        }

        protected override void OnDestroy()
        {
            // The child's teardown runs before the activity's own OnDestroy.
            _childView?.OnDestroy();
            base.OnDestroy();
        }
    }
}
