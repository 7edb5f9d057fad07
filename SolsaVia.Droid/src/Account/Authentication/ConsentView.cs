/*
 * Android activity for the consent screen. It inflates the Consent layout and sets up the toolbar
 * with an up arrow and the view model's title. It then copies three consent strings into text
 * views, sets up a link text view wired to the privacy command, and binds two buttons to the view
 * model. Each button gets one binding to a text property and one to a command property.
 */
using Android.OS;
using Android.Widget;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using Bellalin.Mobile.Presentation.Droid.EmbeddedLink;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Droid.Helpers;
using Bellalin.Mobile.Presentation.Models;
using Bellalin.Mobile.ViewModels.Binding;
using Google.Android.Material.Button;
using MvvmCross.Platforms.Android.Views;
using SolsaVia.Core.ViewModels.Account.Authentication;

namespace SolsaVia.Droid.Views.Account.Authentication
{
    [Android.App.ActivityAttribute(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
                                   Theme = "@style/Theme.Primary.Light")]
    public class ConsentView : BaseSolsaViaView<ConsentViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            // The base call runs first because everything below reads ViewModel and the activity's
            // view setup.
            base.OnCreate(bundle);

            // The layout must be inflated before any FindViewById call, which would otherwise
            // return null.
            SetContentView(Resource.Layout.Consent);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            // SupportActionBar can be null if no action bar is attached, so the title and up arrow
            // are set only when it exists.
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewModel.Title;
            }

            var embeddedLinkTextView = FindViewById<EmbeddedLinkTextView>(Resource.Id.linkTextUserConsentTV);

            // These are one-time assignments, not bindings, so later changes to these view model
            // properties do not update the screen.
            FindViewById<TextView>(Resource.Id.titleTextViewTV).Text = ViewModel.ConsentTitle;
            FindViewById<TextView>(Resource.Id.consentDescription1TextView).Text = ViewModel.ConsentDescriptionOne;
            FindViewById<TextView>(Resource.Id.consentDescription2TextView).Text = ViewModel.ConsentDescriptionTwo;

            embeddedLinkTextView.SetFont(FontStyle.RegularBoldUnderline);

            // Passes the more-info text, the privacy detail text, the privacy command and the link
            // color resource to the link text view.
            embeddedLinkTextView.Initialize(ViewModel.ConsentMoreInfo, ViewModel.UnlockConsentDetailPrivacy, ViewModel.OpenPrivacyCommand, Resource.Color.TextValueLinkColor);

            var photoIDCheckButton = FindViewById<MaterialButton>(Resource.Id.photoIDCheckButton);

            // The same button gets two separate bindings: this one to a text property, the next
            // one to a command property.
            BindingBuilder.Using<Button, ConsentViewModel>()
                .Bind(photoIDCheckButton)
                .To(ViewModel, x => x.ContinueButtonText)
                .Apply();

            BindingBuilder.Using<Button, ConsentViewModel>()
               .Bind(photoIDCheckButton)
               .To(ViewModel, x => x.UnlockWithPhotoVerificationCommand)
               .Apply();

            // The knowledge-test button follows the same pattern as the photo button: one text
            // binding and one command binding.
            var knowledgeTestButton = FindViewById<MaterialButton>(Resource.Id.knowledgeTestButton);

            BindingBuilder.Using<Button, ConsentViewModel>()
                .Bind(knowledgeTestButton)
                .To(ViewModel, x => x.UnlockPolicyQuestionsTitle)
                .Apply();

            BindingBuilder.Using<Button, ConsentViewModel>()
               .Bind(knowledgeTestButton)
               .To(ViewModel, x => x.UnlockWithQuestionsCommand)
               .Apply();


        }
    }
}
