/*
 * Hosts the add-beneficiary screen as a portrait activity whose body is an AddBeneficiaryChildView
 * driven by the view model's ChildViewModel. OnCreate inflates the layout, installs the toolbar as
 * the action bar with a title and Up arrow, then gives the child view the child view model,
 * BindingBuilder and Binder. The toolbar's cancel item is routed to the child view model's
 * ExitCommand.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.Pension;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Pensions;
using AndroidX.AppCompat.Widget;

namespace SolsaVia.Droid.Views.Pensions
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
    public class AddBeneficiaryView : BaseSolsaViaView<AddBeneficiaryViewModel>
    {
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Returning true makes the inflated cancel item show in the toolbar.
            MenuInflater.Inflate(Resource.Menu.simple_cancel_menu, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.cancel)
            {
                // The returned task is not awaited, so the item is reported as handled at once;
                // any other item, Up included, falls through to the base class.
                ViewModel.ChildViewModel.ExitCommand.ExecuteAsync(null);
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
            SetContentView(Resource.Layout.view_add_beneficiary);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.app_bar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.Title = Bellalin.Mobile.ViewModels.Resources.Pension.PensionStrings.AddBeneficiary;
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            }
            
            var addBeneficiaryChildView = FindViewById<AddBeneficiaryChildView>(Resource.Id.container);
            // Runs after SetContentView, because the child view can only be found once the layout
            // is inflated.
            addBeneficiaryChildView.SetUp(ViewModel.ChildViewModel, BindingBuilder, Binder);
        }
    }
}
