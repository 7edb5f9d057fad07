/*
 * An Android activity that shows how to make a motor claim, offering an online claim action and an
 * emergency phone line. OnCreate inflates the layout and sets up the toolbar, then InitializeView
 * looks up every child view and fills it. Text comes from string resources, while the two action
 * elements and the policy number come from the view model. The order is required: views exist only
 * after SetContentView, and the action bar exists only after SetSupportActionBar.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.AppCompat.App;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

using SolsaVia.Core.ViewModels.Products.Detail.Motor;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using SolsaVia.Core.StringResources;
using System.Collections.Generic;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.BellalinOnline
{
    [Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        Theme = "@style/Theme.TealDark")]
    public class BellalinOnlineMotorClaimDetailView : BaseSolsaViaView<BellalinOnlineMotorClaimDetailViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Every FindViewById below depends on this layout being set first, because before it
            // there is no view tree to search.
            SetContentView(Resource.Layout.view_bellalin_online_motor_make_a_claim);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);

            // SupportActionBar is available only once the toolbar has been installed here, so the
            // next two lines must follow this call.
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = BellalinOnlineMotorDetailStrings.MakeAClaim;

            InitializeView();
        }

        private void InitializeView()
        {
            var claimOnlineTitleView = FindViewById<TextView>(Resource.Id.text_title_claim_online);
            var claimOnlineSubTitleView = FindViewById<TextView>(Resource.Id.text_subtitle_claim_online);
            var claimActionButton = FindViewById<ElementActionView>(Resource.Id.button_claim_online);
            var callUsTitleView = FindViewById<TextView>(Resource.Id.text_title_call_us);
            var callDetailButton = FindViewById<ElementDetailsActionView>(Resource.Id.button_call_us);
            var emergencyClaimsLinesOpenView = FindViewById<TextView>(Resource.Id.text_emergency_claims_lines_open);
            var emergencySecurityView = FindViewById<TextView>(Resource.Id.text_call_us_security);
            var jointProtectionView = FindViewById<TextView>(Resource.Id.text_claim_online_joint_protection);

            claimOnlineTitleView.Text = BellalinOnlineMotorDetailStrings.ClaimOnlineTitle;
            claimOnlineSubTitleView.Text = BellalinOnlineMotorDetailStrings.ClaimOnlineSubText;
            // The custom element receives the whole claim action sub-view-model and draws itself
            // from it, so this view sets no text or click handler for the button.
            claimActionButton.SetUp(ViewModel.ClaimActionViewModel);

            callUsTitleView.Text = BellalinOnlineMotorDetailStrings.EmergencyClaimsCallUsTitle;
            callDetailButton.SetUp(ViewModel.CallDetailsActionViewModel);

            // The list holds the phrase within the full text that is rendered bold; only one
            // phrase is emphasised here.
            emergencyClaimsLinesOpenView.SetTextWithBoldSections(BellalinOnlineMotorDetailStrings.LinesAreOpenText, new List<string>()
            {
                BellalinOnlineMotorDetailStrings.LinesAreOpenBoldText
            });
            // The policy number fills the SecurityFormat placeholder and is also the bold section.
            // string.Format already shows null as empty text, and the list gets an explicit empty
            // string in place of null.
            emergencySecurityView.SetTextWithBoldSections(string.Format(BellalinOnlineMotorDetailStrings.SecurityFormat, ViewModel.PolicyNumber), new List<string>() { ViewModel.PolicyNumber ?? string.Empty });
            jointProtectionView.Text = BellalinOnlineMotorDetailStrings.OurJointProtectionText;
        }
    }
}
