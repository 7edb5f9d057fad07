/*
 * Portrait activity that puts the delete-account title and an up button on the toolbar, then
 * passes the view model's ChildViewModel to the DeleteAccountOverviewChildView in the layout.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.ViewModels.Resources.Support;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.Support;
using SolsaVia.Core.ViewModels.Support;

namespace SolsaVia.Droid.Views.Support
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class DeleteAccountOverviewView : BaseView<DeleteAccountOverviewViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.DeleteAccountOverviewView);

            var toolbar = FindViewById<Toolbar>(Resource.Id.Toolbar);
            SetSupportActionBar(toolbar);
            if (SupportActionBar != null)
            {
                SupportActionBar.Title = DeleteAccountStrings.Title;
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            }

            // This lookup has no null check, so the layout must contain a ChildView of this type
            // or the call throws. The child gets no binding builder here.
            FindViewById<DeleteAccountOverviewChildView>(Resource.Id.ChildView)
                .SetUp(ViewModel.ChildViewModel);
        }
    }
}
