/*
 * Shows the travel insurance contact screen in portrait, grouped into online form, policy
 * management, overseas claims and UK claims sections. After the toolbar is set up, OnCreate runs
 * three steps in a fixed order. InitializeReferences looks up every label and button into fields.
 * InitializeData writes localized texts and phone numbers into them and binds the five buttons to
 * view-model commands. FormatLabels then applies fonts to the labels. The later two steps read the
 * fields filled by the first, so that order has to stay.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;

using Bellalin.Mobile.Presentation.Droid.Extensions;

using SolsaVia.Core;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail;

using MvvmCross.Platforms.Android.Views;

using Google.Android.Material.Button;

using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace SolsaVia.Droid.Views.Support.ContactUs.Detail
{
    /// <summary>
    /// Same portrait lock and theme as ContactUsComplaintsView; the base type supplies the
    /// TravelContactUsDetailViewModel used by the bindings.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class TravelContactUsDetailView : BaseSolsaViaView<TravelContactUsDetailViewModel>
    {
        //Button
        private MaterialButton _buttonOnlineForm;
        /// <summary>
        /// Caption is the policy management phone number; bound to ManagePolicyNumberCommand.
        /// </summary>
        private MaterialButton _buttonManagePolicyNumber;
        private MaterialButton _buttonOverseasEmergencyNumber;
        private MaterialButton _buttonOverseasNonEmergencyNumber;
        /// <summary>
        /// Caption is the UK claims number; bound to ClaimsNumberCommand.
        /// </summary>
        private MaterialButton _buttonUkNonEmergencyNumber;
        //Label
        private TextView _labelOnlineFormDescription;
        /// <summary>
        /// Every label field is null until InitializeReferences runs, then gets its text in
        /// InitializeData and its font in FormatLabels.
        /// </summary>
        private TextView _labelManagePolicyHeader;
        private TextView _labelOverseasClaimsHeader;
        private TextView _labelOverseasEmergencyHeader;
        private TextView _labelOverseasNonEmergencyHeader;
        /// <summary>
        /// Holds the single 24-hour lines-open text for the overseas section, which has no separate
        /// days or times label.
        /// </summary>
        private TextView _labelOverseasLinesOpen;
        private TextView _labelUkClaimsHeader;
        private TextView _labelUkNonEmergencyHeader;
        /// <summary>
        /// The UK and policy management sections each split opening hours into a lines-open
        /// heading, a days label and a times label.
        /// </summary>
        private TextView _labelUkLinesOpen;
        private TextView _labelUkOpeningDays;
        private TextView _labelUkOpeningTimes;
        private TextView _labelManageLinesOpen;
        private TextView _labelManageOpeningDays;
        private TextView _labelManageOpeningTimes;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Base setup runs before the layout is inflated; the views looked up later only exist
            // once SetContentView has run.
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TravelContactUsDetailView);

            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbarTravelContactUsDetailView);
            SetSupportActionBar(toolbar);
            // The back arrow and title are skipped if no support action bar was created from the
            // toolbar.
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ProductStrings.TravelInsurance;
            }

            // InitializeData and FormatLabels dereference the fields this call fills, so running
            // them first would throw NullReferenceException.
            InitializeReferences();
            InitializeData();
            FormatLabels();
        }

        /// <summary>
        /// Looks up each view by its id in the TravelContactUsDetailView layout; an id not found
        /// there leaves its field null, and the later steps then fail on it.
        /// </summary>
        private void InitializeReferences()
        {
            _labelOnlineFormDescription = FindViewById<TextView>(Resource.Id.labelOnlineFormDescriptionTravelContactUsDetailView);
            _buttonOnlineForm = FindViewById<MaterialButton>(Resource.Id.buttonOnlineFormTravelContactUsDetailView);
            _labelManagePolicyHeader = FindViewById<TextView>(Resource.Id.labelManagePolicyHeaderTravelContactUsDetailView);
            _buttonManagePolicyNumber = FindViewById<MaterialButton>(Resource.Id.buttonManagePolicyNumberTravelContactUsDetailView);
            _labelOverseasClaimsHeader = FindViewById<TextView>(Resource.Id.labelOverseasClaimsHeaderTravelContactUsDetailView);
            _labelOverseasEmergencyHeader = FindViewById<TextView>(Resource.Id.labelOverseasEmergencyHeaderTravelContactUsDetailView);
            _buttonOverseasEmergencyNumber = FindViewById<MaterialButton>(Resource.Id.buttonOverseasEmergencyNumberTravelContactUsDetailView);
            _labelOverseasNonEmergencyHeader = FindViewById<TextView>(Resource.Id.labelOverseasNonEmergencyHeaderTravelContactUsDetailView);
            _buttonOverseasNonEmergencyNumber = FindViewById<MaterialButton>(Resource.Id.buttonOverseasNonEmergencyNumberTravelContactUsDetailView);
            _labelOverseasLinesOpen = FindViewById<TextView>(Resource.Id.labelOverseasLinesOpenTravelContactUsDetailView);
            _labelUkClaimsHeader = FindViewById<TextView>(Resource.Id.labelUkClaimsHeaderTravelContactUsDetailView);
            _labelUkNonEmergencyHeader = FindViewById<TextView>(Resource.Id.labelUkNonEmergencyHeaderTravelContactUsDetailView);
            _buttonUkNonEmergencyNumber = FindViewById<MaterialButton>(Resource.Id.buttonUkNonEmergencyNumberTravelContactUsDetailView);
            _labelUkLinesOpen = FindViewById<TextView>(Resource.Id.labelUkLinesOpenTravelContactUsDetailView);
            _labelUkOpeningDays = FindViewById<TextView>(Resource.Id.labelUkOpeningDaysTravelContactUsDetailView);
            _labelUkOpeningTimes = FindViewById<TextView>(Resource.Id.labelUkOpeningTimesTravelContactUsDetailView);
            _labelManageLinesOpen = FindViewById<TextView>(Resource.Id.labelManageLinesOpenTravelContactUsDetailView);
            _labelManageOpeningDays = FindViewById<TextView>(Resource.Id.labelManageOpeningDaysTravelContactUsDetailView);
            _labelManageOpeningTimes = FindViewById<TextView>(Resource.Id.labelManageOpeningTimesTravelContactUsDetailView);
        }

        /// <summary>
        /// Label texts come from SupportStrings and the call buttons' captions from
        /// PhoneNumberStrings, so each displayed number lives in the resources.
        /// </summary>
        private void InitializeData()
        {
            _labelOnlineFormDescription.Text = SupportStrings.OnlineFormInfo;
            _buttonOnlineForm.Text = SupportStrings.OnlineForm;
            _labelManagePolicyHeader.Text = SupportStrings.ManageYourPolicy;
            _buttonManagePolicyNumber.Text = PhoneNumberStrings.TravelProductDetailHelpNumber;
            _labelOverseasClaimsHeader.Text = SupportStrings.OverseasClaims;
            // The NonEmergency string serves both the overseas and UK non-emergency headers, just
            // as LinesOpen serves both the UK and policy management sections.
            _labelOverseasEmergencyHeader.Text = SupportStrings.Emergency;
            _buttonOverseasEmergencyNumber.Text = PhoneNumberStrings.TravelOverseasEmergencyNumber;
            _labelOverseasNonEmergencyHeader.Text = SupportStrings.NonEmergency;
            _buttonOverseasNonEmergencyNumber.Text = PhoneNumberStrings.TravelOverseasNonEmergencyNumber;
            // The overseas lines-open label gets the 24-hour text, while the UK and management
            // sections get the plain LinesOpen text plus their own days and times.
            _labelOverseasLinesOpen.Text = SupportStrings.LinesOpen24Hours;
            _labelUkClaimsHeader.Text = SupportStrings.UkClaims;
            _labelUkNonEmergencyHeader.Text = SupportStrings.NonEmergency;
            _buttonUkNonEmergencyNumber.Text = PhoneNumberStrings.TravelClaimsUkNumber;
            _labelUkLinesOpen.Text = SupportStrings.LinesOpen;
            _labelUkOpeningDays.Text = SupportStrings.StandardOpeningDays;
            _labelUkOpeningTimes.Text = SupportStrings.TravelUkClaimsTimes;
            _labelManageLinesOpen.Text = SupportStrings.LinesOpen;
            _labelManageOpeningDays.Text = SupportStrings.IncludingBankHolidaysOpeningDays;
            _labelManageOpeningTimes.Text = SupportStrings.TravelEnquiryTimes;


            //Binding
            BindingBuilder.Using<Button, TravelContactUsDetailViewModel>()
                          .Bind(_buttonOnlineForm)
                          .To(ViewModel, x => x.OnlineFormCommand)
                          .Apply();

            // Each button is bound separately to one command by expression, so each binding can be
            // changed on its own.
            BindingBuilder.Using<Button, TravelContactUsDetailViewModel>()
                          .Bind(_buttonManagePolicyNumber)
                          .To(ViewModel, x => x.ManagePolicyNumberCommand)
                          .Apply();

            BindingBuilder.Using<Button, TravelContactUsDetailViewModel>()
                          .Bind(_buttonOverseasEmergencyNumber)
                          .To(ViewModel, x => x.OverseasEmergencyNumberCommand)
                          .Apply();

            BindingBuilder.Using<Button, TravelContactUsDetailViewModel>()
                          .Bind(_buttonOverseasNonEmergencyNumber)
                          .To(ViewModel, x => x.OverseasNonEmergencyNumberCommand)
                          .Apply();

            // The UK non-emergency button is bound to ClaimsNumberCommand.
            BindingBuilder.Using<Button, TravelContactUsDetailViewModel>()
                          .Bind(_buttonUkNonEmergencyNumber)
                          .To(ViewModel, x => x.ClaimsNumberCommand)
                          .Apply();
        }

        /// <summary>
        /// Headings and lines-open labels use the medium style, while the form description and the
        /// opening days and times use the small style. Buttons are not styled here.
        /// </summary>
        private void FormatLabels()
        {
            _labelOnlineFormDescription.SetFont(Presentation.Models.FontStyle.UIPrimaryBlackSmall);
            _labelManagePolicyHeader.SetFont(Presentation.Models.FontStyle.UIPrimaryBlackMedium);
            _labelOverseasClaimsHeader.SetFont(Presentation.Models.FontStyle.UIPrimaryBlackMedium);
            _labelOverseasEmergencyHeader.SetFont(Presentation.Models.FontStyle.UIPrimaryBlackMedium);
            _labelOverseasNonEmergencyHeader.SetFont(Presentation.Models.FontStyle.UIPrimaryBlackMedium);
            _labelOverseasLinesOpen.SetFont(Presentation.Models.FontStyle.UIPrimaryBlackMedium);
            _labelUkClaimsHeader.SetFont(Presentation.Models.FontStyle.UIPrimaryBlackMedium);
            _labelUkNonEmergencyHeader.SetFont(Presentation.Models.FontStyle.UIPrimaryBlackMedium);
            _labelUkLinesOpen.SetFont(Presentation.Models.FontStyle.UIPrimaryBlackMedium);
            _labelUkOpeningDays.SetFont(Presentation.Models.FontStyle.UIPrimaryBlackSmall);
            _labelUkOpeningTimes.SetFont(Presentation.Models.FontStyle.UIPrimaryBlackSmall);
            _labelManageLinesOpen.SetFont(Presentation.Models.FontStyle.UIPrimaryBlackMedium);
            _labelManageOpeningDays.SetFont(Presentation.Models.FontStyle.UIPrimaryBlackSmall);
            _labelManageOpeningTimes.SetFont(Presentation.Models.FontStyle.UIPrimaryBlackSmall);
        }
    }
}
