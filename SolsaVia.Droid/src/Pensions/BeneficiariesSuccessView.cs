/*
 * Shows a portrait screen with no Up arrow whose exits all pass through the view model. The cancel
 * item runs ChildViewModel.CloseCommand, and the back button calls CloseAction instead of
 * finishing the activity. OnCreate calls ViewModel.SetUp before handing ChildViewModel and
 * BindingBuilder to a BeneficiariesSuccessChildView, then sets up the toolbar.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Bellalin.Mobile.Views.Droid.Mvx.Pension;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Pensions;
using AndroidX.AppCompat.Widget;

namespace SolsaVia.Droid.Views.Pensions
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
    public class BeneficiariesSuccessView : BaseSolsaViaView<BeneficiariesSuccessViewModel>
    {
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.simple_cancel_menu, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.cancel)
            {
                // The task is not awaited; the menu event is marked handled straight away.
                ViewModel.ChildViewModel.CloseCommand.ExecuteAsync(null);
                return true;
            }
            else
            {
                return base.OnOptionsItemSelected(item);
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.view_beneficiaries_success);
            // SetUp runs before ChildViewModel is read, so the child view receives the model as it
            // stands after setup.
            ViewModel.SetUp();

            //Setup child view
            var successView = FindViewById<BeneficiariesSuccessChildView>(Resource.Id.container);

            // The null-conditional call skips child setup if the layout has no
            // BeneficiariesSuccessChildView under this id.
            successView?.SetUp(ViewModel.ChildViewModel, BindingBuilder);
            
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.app_bar);
            SetSupportActionBar(toolbar);
            if (SupportActionBar != null)
            {
                SupportActionBar.Title = ViewTitleStrings.ManageBeneficiariesTitle;
                // With Up hidden, the only ways out are the cancel item and the back button.
                SupportActionBar.SetDisplayHomeAsUpEnabled(false);
            }
        }

        public override void OnBackPressed()
        {
            // base.OnBackPressed is not called, so leaving the screen is left entirely to the view
            // model.
            ViewModel.CloseAction();
        }
    }
}
