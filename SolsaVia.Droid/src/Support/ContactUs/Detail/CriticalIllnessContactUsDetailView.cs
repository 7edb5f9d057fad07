/*
 * Builds a fixed contact screen for critical illness, with three sections: managing a policy, UK
 * claims and overseas claims. OnCreate installs the layout and toolbar, then runs three steps in a
 * required order: look up the views, fill them, then set their fonts. All visible text comes from
 * static string classes. The view model supplies only the commands behind the three call buttons
 * and the email link.
 */
using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail;
using Android.Widget;
using Bellalin.Mobile.ViewModels.Binding;
using Google.Android.Material.Button;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Droid.Views.Support.ContactUs.Detail
{
    /// <summary>
    /// Registered as an Android activity that is locked to portrait and uses the Theme.Primary
    /// style.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class CriticalIllnessContactUsDetailView : BaseSolsaViaView<CriticalIllnessContactUsDetailViewModel>
    {
        /// <summary>
        /// These are the manage-policy section's views. They stay null until InitializeReferences
        /// runs.
        /// </summary>
        private TextView _labelManagePolicyHeader;
        private MaterialButton _buttonCallManagePolicy;
        private TextView _labelManagePolicyLinesOpen;
        private TextView _labelManagePolicyOpeningDays;
        private TextView _labelManagePolicyOpeningTimes;
        private Bellalin.Mobile.Presentation.Droid.EmbeddedLink.EmbeddedLinkTextView _labelEmailLink;
        /// <summary>
        /// The UK claims section has a leave-a-message label and no email link.
        /// </summary>
        private TextView _labelUkClaimsHeader;
        private MaterialButton _buttonCallUkClaims;
        private TextView _labelUkClaimsLinesOpen;
        private TextView _labelUkClaimsOpeningDays;
        private TextView _labelUkClaimsOpeningTimes;
        private TextView _labelUkClaimsLeaveMessage;
        private TextView _labelOverseasClaimsHeader;
        private MaterialButton _buttonCallOverseasClaims;
        private TextView _labelOverseasClaimsLinesOpen;
        private TextView _labelOverseasClaimsOpeningDays;
        private TextView _labelOverseasClaimsOpeningTimes;
        private TextView _labelOverseasClaimsLeaveMessage;

        protected override void OnCreate(Bundle bundle)
        {
            // ViewModel is read later in InitializeData, so it must already be available once this
            // base call returns.
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.view_critical_illness_contact_us_detail);

            // The layout must contain a toolbar with the id toolbar_default. It becomes the
            // support action bar, so the title and up arrow set below apply to it.
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar_default);

            SetSupportActionBar(toolbar);

            // SupportActionBar is null when no bar was installed, so the title and up button are
            // set only when it exists.
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ProductStrings.CriticalIllness;
            }

            // InitializeData and StyleViews dereference the fields that InitializeReferences
            // fills. Calling either of them first would throw a NullReferenceException.
            InitializeReferences();
            InitializeData();
            StyleViews();
        }

        private void InitializeReferences()
        {
            // FindViewById returns null for an id that is not in this layout. That would only
            // surface later, when InitializeData sets text.
            _labelManagePolicyHeader = FindViewById<TextView>(Resource.Id.label_critical_illness_manage_policy_header);
            _buttonCallManagePolicy = FindViewById<MaterialButton>(Resource.Id.button_critical_illness_call_manage_policy);
            _labelManagePolicyLinesOpen = FindViewById<TextView>(Resource.Id.label_critical_illness_manage_policy_lines_open);
            _labelManagePolicyOpeningDays = FindViewById<TextView>(Resource.Id.label_critical_illness_manage_policy_opening_days);
            _labelManagePolicyOpeningTimes = FindViewById<TextView>(Resource.Id.label_critical_illness_manage_policy_opening_times);
            _labelEmailLink = FindViewById<Bellalin.Mobile.Presentation.Droid.EmbeddedLink.EmbeddedLinkTextView>(Resource.Id.label_critical_illness_manage_policy_email_link);

            _labelUkClaimsHeader = FindViewById<TextView>(Resource.Id.label_critical_illness_uk_claims_header);
            _buttonCallUkClaims = FindViewById<MaterialButton>(Resource.Id.button_critical_illness_call_uk_claims);
            _labelUkClaimsLinesOpen = FindViewById<TextView>(Resource.Id.label_critical_illness_uk_claims_lines_open);
            _labelUkClaimsOpeningDays = FindViewById<TextView>(Resource.Id.label_critical_illness_uk_claims_opening_days);
            _labelUkClaimsOpeningTimes = FindViewById<TextView>(Resource.Id.label_critical_illness_uk_claims_opening_times);
            _labelUkClaimsLeaveMessage = FindViewById<TextView>(Resource.Id.label_critical_illness_uk_claims_leave_message);

            _labelOverseasClaimsHeader = FindViewById<TextView>(Resource.Id.label_critical_illness_overseas_claims_header);
            _buttonCallOverseasClaims = FindViewById<MaterialButton>(Resource.Id.button_critical_illness_call_overseas_claims);
            _labelOverseasClaimsLinesOpen = FindViewById<TextView>(Resource.Id.label_critical_illness_overseas_claims_lines_open);
            _labelOverseasClaimsOpeningDays = FindViewById<TextView>(Resource.Id.label_critical_illness_overseas_claims_opening_days);
            _labelOverseasClaimsOpeningTimes = FindViewById<TextView>(Resource.Id.label_critical_illness_overseas_claims_opening_times);
            _labelOverseasClaimsLeaveMessage = FindViewById<TextView>(Resource.Id.label_critical_illness_overseas_claims_leave_message);
        }

        private void InitializeData()
        {
            // Every section reuses the shared LinesOpen and ClosedSundayOpeningDays strings. Only
            // the header, phone number and times differ from one section to the next.
            _labelManagePolicyHeader.Text = SupportStrings.ManageYourPolicy;
            _buttonCallManagePolicy.Text = PhoneNumberStrings.GeneralEnquiries;
            _labelManagePolicyLinesOpen.Text = SupportStrings.LinesOpen;
            _labelManagePolicyOpeningDays.Text = SupportStrings.ClosedSundayOpeningDays;
            _labelManagePolicyOpeningTimes.Text = SupportStrings.LifeAndCriticalIllnessEnquiryTimes;

            // The address is substituted into the format string's placeholder. Passing the same
            // address as embeddedText marks just that substring as the link, and a tap on it runs
            // EmailLinkClickedCommand. For example, with a format such as "Email us at {0}", only
            // the address part would be tappable.
            string emailAddressText = string.Format(SupportStrings.EmailUsAtFormat, EmailAddressStrings.ContactUsEmailAddress);
            _labelEmailLink.Initialize(displayText: emailAddressText, embeddedText: EmailAddressStrings.ContactUsEmailAddress, command: ViewModel.EmailLinkClickedCommand);
            
            _labelUkClaimsHeader.Text = SupportStrings.UkClaims;
            _buttonCallUkClaims.Text = PhoneNumberStrings.LifeAndCriticalIllnessClaimsNumber;
            _labelUkClaimsLinesOpen.Text = SupportStrings.LinesOpen;
            _labelUkClaimsOpeningDays.Text = SupportStrings.ClosedSundayOpeningDays;
            _labelUkClaimsOpeningTimes.Text = SupportStrings.CriticalIllnessClaimsTimes;
            _labelUkClaimsLeaveMessage.Text = SupportStrings.LeaveAMessageOutsideOpeningHours;

            _labelOverseasClaimsHeader.Text = SupportStrings.OverseasClaims;
            // The overseas section has its own phone number string but reuses
            // CriticalIllnessClaimsTimes from the UK section.
            _buttonCallOverseasClaims.Text = PhoneNumberStrings.CriticalIllnessOverseasClaimsNumber;
            _labelOverseasClaimsLinesOpen.Text = SupportStrings.LinesOpen;
            _labelOverseasClaimsOpeningDays.Text = SupportStrings.ClosedSundayOpeningDays;
            _labelOverseasClaimsOpeningTimes.Text = SupportStrings.CriticalIllnessClaimsTimes;
            _labelOverseasClaimsLeaveMessage.Text = SupportStrings.LeaveAMessageOutsideOpeningHours;

            // Each call button is bound to its own command, so a tap is handled by that command,
            // not by the text shown. MaterialButton is a Button subclass, which is why the Button
            // binding type fits.
            BindingBuilder
                .Using<Button, CriticalIllnessContactUsDetailViewModel>()
                .Bind(_buttonCallManagePolicy)
                .To(x => x.ManagePolicyNumberClickedCommand)
                .Apply();

            BindingBuilder
                .Using<Button, CriticalIllnessContactUsDetailViewModel>()
                .Bind(_buttonCallUkClaims)
                .To(x => x.UkClaimsNumberClickedCommand)
                .Apply();

            BindingBuilder
                .Using<Button, CriticalIllnessContactUsDetailViewModel>()
                .Bind(_buttonCallOverseasClaims)
                .To(x => x.OverseasClaimsNumberClickedCommand)
                .Apply();
        }

        private void StyleViews()
        {
            // Headers and LinesOpen labels use MaulBaThree. Days, times, the email link and the
            // leave-message labels use MaulBodyThree, and this split repeats in every section.
            _labelManagePolicyHeader.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBaThree);
            _labelManagePolicyLinesOpen.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBaThree);
            _labelManagePolicyOpeningDays.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBodyThree);
            _labelManagePolicyOpeningTimes.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBodyThree);
            _labelEmailLink.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBodyThree);

            _labelUkClaimsHeader.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBaThree);
            _labelUkClaimsLinesOpen.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBaThree);
            _labelUkClaimsOpeningDays.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBodyThree);
            _labelUkClaimsOpeningTimes.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBodyThree);
            _labelUkClaimsLeaveMessage.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBodyThree);

            _labelOverseasClaimsHeader.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBaThree);
            _labelOverseasClaimsLinesOpen.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBaThree);
            _labelOverseasClaimsOpeningDays.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBodyThree);
            _labelOverseasClaimsOpeningTimes.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBodyThree);
            _labelOverseasClaimsLeaveMessage.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBodyThree);
        }
    }
}
