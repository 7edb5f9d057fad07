/*
 * Builds the portrait complaints contact screen. After inflating the layout, it sets the toolbar
 * title and fills three section headers and a process paragraph with localized text. It labels
 * three buttons with phone numbers and a fourth with the process text, then connects each button
 * to a view-model member. All work happens once in OnCreate on views found by id, with SetupHeader
 * giving each header its text and font. No view is kept in a field, so the views are only
 * reachable inside OnCreate.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;

using AndroidX.AppCompat.Widget;

using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.ViewModels.Binding;

using SolsaVia.Core;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail;

using Google.Android.Material.Button;

using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace SolsaVia.Droid.Views.Support.ContactUs.Detail
{
    /// <summary>
    /// Locked to portrait and styled by Theme.Primary; the generic base ties the activity to
    /// ContactUsComplaintsViewModel, reached below through the inherited ViewModel property.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class ContactUsComplaintsView : BaseSolsaViaView<ContactUsComplaintsViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            // Base setup runs first, then the layout is inflated; every FindViewById below
            // searches this layout and returns null if called before it.
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ContactUsComplaintsView);

            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbarContactUsComplaintsView);
            SetSupportActionBar(toolbar);
            // SupportActionBar is only set once SetSupportActionBar has run; the null check skips
            // the back arrow and title when no action bar exists.
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewTitleStrings.ComplaintsTitle;
            }

            var txtGeneral = FindViewById<TextView>(Resource.Id.txtGeneral);
            var txtLife = FindViewById<TextView>(Resource.Id.txtLife);
            var txtHealthcare = FindViewById<TextView>(Resource.Id.txtHealthcare);
            var txtProcessInfo = FindViewById<TextView>(Resource.Id.txtProcessInfo);

            SetupHeader(txtGeneral, SupportStrings.ComplaintsGeneralInsurance);
            SetupHeader(txtLife, SupportStrings.ComplaintsLifeInsurance);
            SetupHeader(txtHealthcare, SupportStrings.ComplaintsHealthcare);

            // The process paragraph is set inline rather than through SetupHeader because it takes
            // the small font, not the header font.
            txtProcessInfo.Text = SupportStrings.ComplaintsProcessInformation;
            txtProcessInfo.SetFont(Presentation.Models.FontStyle.UIPrimaryBlackSmall);

            var btnGeneral = FindViewById<MaterialButton>(Resource.Id.btnGeneralInsurance);
            var btnLife = FindViewById<MaterialButton>(Resource.Id.btnLifeInsurance);
            var btnHealthcare = FindViewById<MaterialButton>(Resource.Id.btnHealthcare);
            var btnProcess = FindViewById<MaterialButton>(Resource.Id.btnComplaintProcess);

            // The phone buttons show the numbers themselves as their captions, taken from
            // PhoneNumberStrings, so changing a displayed number means changing the resource.
            btnGeneral.Text = PhoneNumberStrings.ComplaintsGeneralInsuranceNumber;
            btnLife.Text = PhoneNumberStrings.ComplaintsLifeInsuranceNumber;
            btnHealthcare.Text = PhoneNumberStrings.ComplaintsHealthcareNumber;
            btnProcess.Text = SupportStrings.ComplaintsProcess;

            // Each binding links one button to its own view-model member by expression; the four
            // bindings are independent, so one can be changed without touching the others.
            BindingBuilder.Using<Button, ContactUsComplaintsViewModel>()
                          .Bind(btnGeneral)
                          .To(ViewModel, vm => vm.CallGeneralInsurance)
                          .Apply();

            BindingBuilder.Using<Button, ContactUsComplaintsViewModel>()
                          .Bind(btnLife)
                          .To(ViewModel, vm => vm.CallLifeInsurance)
                          .Apply();

            BindingBuilder.Using<Button, ContactUsComplaintsViewModel>()
                          .Bind(btnHealthcare)
                          .To(ViewModel, vm => vm.CallHealthcare)
                          .Apply();

            BindingBuilder.Using<Button, ContactUsComplaintsViewModel>()
                          .Bind(btnProcess)
                          .To(ViewModel, vm => vm.GoComplaintsProcess)
                          .Apply();
        }

        /// <summary>
        /// Shared by the three insurance headers so they keep the same text-then-medium-font setup.
        /// </summary>
        private void SetupHeader(TextView textView, string headerText)
        {
            textView.Text = headerText;
            textView.SetFont(Presentation.Models.FontStyle.UIPrimaryBlackMedium);
        }
    }
}
