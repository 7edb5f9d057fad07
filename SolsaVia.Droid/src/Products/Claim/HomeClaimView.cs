/*
 * Shows a portrait home-claim screen. OnCreate sets the toolbar title, runs ViewModel.SetUp, and
 * then hands ChildViewModel to a HomeClaimChildView that renders the body.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.ViewModels.Resources.Products.Claim;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.Products.Claim;
using AndroidX.AppCompat.Widget;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Claim;

namespace SolsaVia.Droid.Views.Products.Claim
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class HomeClaimView : BaseSolsaViaView<HomeClaimViewModel>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.view_home_claim);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.app_bar);
            SetSupportActionBar(toolbar);
            // SupportActionBar is used without a null check, so the layout must provide the
            // app_bar toolbar.
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = ViewTitleStrings.HomeClaimTitle;

            // Runs before ChildViewModel is read, so the child view gets the model as it stands
            // after setup.
            ViewModel.SetUp();

            var childView = FindViewById<HomeClaimChildView>(Resource.Id.child_view);
            childView.SetUp(ViewModel.ChildViewModel);
        }
    }
}
