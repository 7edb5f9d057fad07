/*
 * Shows a portrait disclaimer screen for a home claim. It has a toolbar title, a summary and a
 * breakdown header taken from string resources, a bulleted list built from BreakdownViewModel, and
 * a links element built from ContactDetailViewModel. The text views are filled once, in OnCreate,
 * after the layout is inflated.
 */
using Android.App;
using Android.OS;
using Android.Text.Method;
using Android.Widget;
using Android.Text.Style;
using Bellalin.Mobile.Views.Droid.Mvx;
using AndroidX.AppCompat.Widget;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Claims;
using SolsaVia.Core.ViewModels.Products.Claim;

namespace SolsaVia.Droid.Views.Products.Claim
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class HomeClaimDataDisclaimerView : BaseSolsaViaView<HomeClaimDataDisclaimerViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.view_home_claim_data_disclaimer);
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.app_bar);
            SetSupportActionBar(toolbar);
            // SupportActionBar is used without a null check, which requires the layout to supply
            // the app_bar toolbar.
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = ViewTitleStrings.HomeClaimDataDisclaimerTitle;

            var disclaimerTextView = FindViewById<TextView>(Resource.Id.data_disclaimer_summary_text_view);
            // Plain text assignment from string resources, with no binding to the view model.
            disclaimerTextView.Text = HomeClaimStrings.DataDisclaimerSummary;

            var disclaimerBreakdownTextView = FindViewById<TextView>(Resource.Id.home_claim_disclaimer_breakdown_title_text);
            disclaimerBreakdownTextView.Text = HomeClaimStrings.DataDisclaimerBreakdownHeader;

            var bulletedListView = FindViewById<Bellalin.Mobile.Presentation.Droid.Elements.ElementBulletedListView>(Resource.Id.disclaimer_bulleted_list);
            // The bulleted list and the contact links build their own content from the view
            // model's sub-models.
            bulletedListView.SetUp(ViewModel.BreakdownViewModel);

            var contactButton = FindViewById<Bellalin.Mobile.Presentation.Droid.Elements.ElementLinksView>(Resource.Id.disclaimer_contact_button);
            contactButton.SetUp(ViewModel.ContactDetailViewModel, null);
        }
    }
}
