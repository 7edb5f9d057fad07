/*
 * Hosts the edit-beneficiary screen as a portrait activity whose body is an
 * EditBeneficiaryChildView. OnCreate inflates the layout, sets the toolbar title from
 * ViewTitleStrings with an Up arrow, then passes ChildViewModel, BindingBuilder and Binder to the
 * child view. Unlike the add screen it derives from BaseView, but the cancel item is routed the
 * same way, to the child view model's ExitCommand.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.Pension;
using AndroidX.AppCompat.Widget;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
    public class EditBeneficiaryView : BaseView<EditBeneficiaryViewModel>
    {
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Returning true lets the cancel item appear.
            MenuInflater.Inflate(Resource.Menu.simple_cancel_menu, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.cancel)
            {
                // Fire-and-forget: the command's task is not awaited before returning true.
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
            SetContentView(Resource.Layout.view_edit_beneficiary);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.app_bar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.Title = ViewTitleStrings.EditBeneficiaryTitle;
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            }

            var editBeneficiaryChildView = FindViewById<EditBeneficiaryChildView>(Resource.Id.container);
            // The child view is looked up only after SetContentView has inflated the layout that
            // contains the container id.
            editBeneficiaryChildView.SetUp(ViewModel.ChildViewModel, this.BindingBuilder, this.Binder);
        }
    }
}
