/*
 * Portrait screen shown before the day-insurance flow begins. It sets the up-enabled toolbar and
 * the title, then fills four title and content sections from static string resources. The fourth
 * content block turns part of its text into a link that runs the view model's privacy policy
 * command. The begin button is bound to the view model's BeginCommand, so pressing it runs that
 * command.
 */
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Google.Android.Material.Button;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Propositions;
using SolsaVia.Droid.Views;
using Bellalin.Mobile.ViewModels.Binding;

namespace SolsaVia.Droid.Views.Propositions
{
    [global::Android.App.Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
    public class DayInsureBufferView : BaseSolsaViaView<DayInsureBufferViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The content view must be set before any FindViewById call below, otherwise every
            // lookup returns null.
            SetContentView(Resource.Layout.DayInsureBufferView);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            // The null-conditional covers an activity where SetSupportActionBar leaves no action
            // bar.
            SupportActionBar?.SetDisplayHomeAsUpEnabled(true);
            Title = DayInsurePropositionsStrings.DayInsureTitle;

            var titleSectionOne = FindViewById<TextView>(Resource.Id.dayInsureSectionOneTitle);
            var contentSectionOne = FindViewById<TextView>(Resource.Id.dayInsureSectionOneContent);
            titleSectionOne.Text = DayInsurePropositionsStrings.DayInsureSectionOneTitle;
            contentSectionOne.Text = DayInsurePropositionsStrings.DayInsureSectionOneContent;

            var titleSectionTwo = FindViewById<TextView>(Resource.Id.dayInsureSectionTwoTitle);
            var contentSectionTwo = FindViewById<TextView>(Resource.Id.dayInsureSectionTwoContent);
            titleSectionTwo.Text = DayInsurePropositionsStrings.DayInsureSectionTwoTitle;
            contentSectionTwo.Text = DayInsurePropositionsStrings.DayInsureSectionTwoContent;

            var titleSectionThree = FindViewById<TextView>(Resource.Id.dayInsureSectionThreeTitle);
            var contentSectionThree = FindViewById<TextView>(Resource.Id.dayInsureSectionThreeContent);
            titleSectionThree.Text = DayInsurePropositionsStrings.DayInsureSectionThreeTitle;
            contentSectionThree.Text = DayInsurePropositionsStrings.DayInsureSectionThreeContent;

            var titleSectionFour = FindViewById<TextView>(Resource.Id.dayInsureSectionFourTitle);
            var contentSectionFour = FindViewById<TextView>(Resource.Id.dayInsureSectionFourContent);
            titleSectionFour.Text = DayInsurePropositionsStrings.DayInsureSectionFourTitle;
            // The formatted section is passed along with the full content string;
            // SetUpClickableTextView attaches PrivacyPolicyCommand to it instead of setting plain
            // text.
            contentSectionFour.SetUpClickableTextView(DayInsurePropositionsStrings.DayInsureSectionFourContent,
                DayInsurePropositionsStrings.DayInsureSectionFourFormattedSection,
                ViewModel.PrivacyPolicyCommand);

            var beginButton = FindViewById<MaterialButton>(Resource.Id.dayInsureBeginPropositionButton);
            // The binding sends the button's clicks to BeginCommand on this activity's view model.
            BindingBuilder
                .Using<Button, DayInsureBufferViewModel>()
                .Bind(beginButton)
                .To(x => x.BeginCommand)
                .Apply();
            // Button text is set in code after binding, so any text set in the layout is
            // overwritten.
            beginButton.Text = DayInsurePropositionsStrings.DayInsureButtonAccept;
        }
    }
}
