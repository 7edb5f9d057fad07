/*
 * A screen shown once a single payment is complete. It hides the up arrow and sends both the back
 * button and the close item to the view model's exit command instead of using ordinary back
 * navigation.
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
    [Activity(Theme = "@style/Theme.Primary.Light", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SinglePaymentCompleteUnisureView : BaseSolsaViaView<SinglePaymentCompleteUnisureViewModel>
    {
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.close, menu);
            return base.OnCreateOptionsMenu(menu);
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.close)
            {
                // Started without awaiting; when ExitCommand is null, the item still counts as
                // handled and nothing happens.
                ViewModel.ExitCommand?.ExecuteAsync().ConfigureAwait(false);
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Base is not called, so back never closes the activity by itself; leaving depends on the
        /// exit command, and when the command is null, back does nothing.
        /// </summary>
        public override void OnBackPressed()
        {
            ViewModel.ExitCommand?.ExecuteAsync().ConfigureAwait(false);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.pension_single_payment_unisure);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);

            SetSupportActionBar(toolbar);
            // The up arrow is hidden, so the only ways out are the close item and back, and both
            // run the exit command.
            SupportActionBar.SetDisplayHomeAsUpEnabled(false);
            SupportActionBar.Title = Bellalin.Mobile.ViewModels.Resources.Pension.SinglePaymentInAppCommonStrings.PageTitle;
            // SetUp runs before the child view is wired, so ChildViewModel is read only after it.
            ViewModel.SetUp();

            FindViewById<SinglePaymentCompleteUnisureChildView>(Resource.Id.childView).SetUp(ViewModel.ChildViewModel, BindingBuilder);
        }
    }
}
