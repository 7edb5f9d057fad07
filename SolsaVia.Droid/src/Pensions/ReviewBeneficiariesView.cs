/*
 * An activity for reviewing beneficiaries: it inflates its layout, sets a titled toolbar with an
 * up arrow, and hands the child view model and the binding tools to a child view that builds the
 * screen. The close menu item runs the child view model's exit command.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.Pension;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
    [Activity(Theme = "@style/Theme.Primary.Light", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ReviewBeneficiariesView : BaseView<ReviewBeneficiariesViewModel>
    {
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.close, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.close)
            {
                // The exit command is started without awaiting, and the item is reported handled
                // at once.
                ViewModel.ChildViewModel.ExitCommand.ExecuteAsync();
                return true;
            }
            // Every other item, including the up arrow, goes to the base handling.
            return base.OnOptionsItemSelected(item);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.review_your_beneficiaries);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);

            SetSupportActionBar(toolbar);
            if (SupportActionBar != null)
            {
                SupportActionBar.Title = ViewTitleStrings.ManageBeneficiariesTitle;
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            }


            FindViewById<ReviewBeneficiariesChildView>(Resource.Id.childView).SetUp(ViewModel.ChildViewModel, BindingBuilder, Binder);
        }
    }
}
