/*
 * Shows up to two contact sections whose titles, hours and phone numbers arrive from the view
 * model at run time. OnCreate installs the layout, finds the views, sets their fonts and creates
 * one loading dialog. OnStart subscribes to PropertyChanged and then starts the view model's SetUp
 * without waiting for it. Each change notification is routed by property name to one of four
 * actions: fill a section, show or hide the loading dialog, or retitle the toolbar. Call buttons
 * dial through the current section's command at tap time, and OnStop removes the subscription.
 */
using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail;
using Android.Widget;
using System.ComponentModel;
using Google.Android.Material.Button;
using SolsaVia.Droid.Components.LoadingDialog;
using Android.Views;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail.Sections;

namespace SolsaVia.Droid.Views.Support.ContactUs.Detail
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class PeltaViaContactUsDetailView : BaseSolsaViaView<PeltaViaContactUsDetailViewModel>
    {
        /// <summary>
        /// These are the primary section's views. Its container is made visible only when a
        /// ContactDetails change is reported.
        /// </summary>
        private LinearLayout _viewManagePolicyContainer;
        private TextView _labelManagePolicyHeader;
        private MaterialButton _buttonCall;
        private TextView _labelBusinessHoursSubHeader;
        private TextView _labelBusinessHoursTitle;
        private TextView _labelBusinessHoursValue;
        
        /// <summary>
        /// A second section with the same shape, filled from AdditionalContactDetails.
        /// </summary>
        private LinearLayout _viewAdditionalManagePolicyContainer;
        private TextView _labelAdditionalManagePolicyHeader;
        private MaterialButton _buttonAdditionalCall;
        private TextView _labelAdditionalBusinessHoursSubHeader;
        private TextView _labelAdditionalBusinessHoursTitle;
        private TextView _labelAdditionalBusinessHoursValue;

        /// <summary>
        /// Created once in OnCreate and reused for every show and hide driven by IsLoading.
        /// </summary>
        private LoadingDialogComponent _loadingDialogComponent;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.view_peltavia_contact_us_detail);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar_default);

            SetSupportActionBar(toolbar);

            if (SupportActionBar != null) 
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                // This uses whatever ViewModel.Title holds at creation. Later changes reach the
                // toolbar through the Title notification.
                SupportActionBar.Title = ViewModel.Title;
            }

            _viewManagePolicyContainer = FindViewById<LinearLayout>(Resource.Id.view_peltavia_contact_us_manage_policy_container);
            _viewAdditionalManagePolicyContainer = FindViewById<LinearLayout>(Resource.Id.view_peltavia_contact_us_additional_manage_policy_container);

            _labelManagePolicyHeader = FindViewById<TextView>(Resource.Id.label_peltavia_contact_us_manage_policy_header);
            _labelBusinessHoursSubHeader = FindViewById<TextView>(Resource.Id.label_peltavia_contact_us_business_hours_sub_header);
            _labelBusinessHoursTitle = FindViewById<TextView>(Resource.Id.label_peltavia_contact_us_business_hours_title);
            _labelBusinessHoursValue = FindViewById<TextView>(Resource.Id.label_peltavia_contact_us_business_hours_value);
            _buttonCall = FindViewById<MaterialButton>(Resource.Id.button_peltavia_contact_us_call);

            _labelAdditionalManagePolicyHeader = FindViewById<TextView>(Resource.Id.label_peltavia_additional_contact_us_manage_policy_header);
            _labelAdditionalBusinessHoursSubHeader = FindViewById<TextView>(Resource.Id.label_peltavia_additional_contact_us_business_hours_sub_header);
            _labelAdditionalBusinessHoursTitle = FindViewById<TextView>(Resource.Id.label_peltavia_additional_contact_us_business_hours_title);
            _labelAdditionalBusinessHoursValue = FindViewById<TextView>(Resource.Id.label_peltavia_additional_contact_us_business_hours_value);
            _buttonAdditionalCall = FindViewById<MaterialButton>(Resource.Id.button_peltavia_additional_contact_us_call);

            _labelManagePolicyHeader.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBaThree);
            _labelBusinessHoursSubHeader.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBaThree);
            _labelBusinessHoursTitle.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBodyThree);
            _labelBusinessHoursValue.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBodyThree);

            _labelAdditionalManagePolicyHeader.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBaThree);
            _labelAdditionalBusinessHoursSubHeader.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBaThree);
            _labelAdditionalBusinessHoursTitle.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBodyThree);
            _labelAdditionalBusinessHoursValue.SetFont(Bellalin.Mobile.Presentation.Models.FontStyle.MaulBodyThree);

            _loadingDialogComponent = new LoadingDialogComponent();
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Subscribing before SetUp starts means notifications raised while SetUp runs are not
            // missed.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            // SetUp is started but not awaited, so OnStart returns at once and results arrive only
            // through PropertyChanged. Because this runs on every start, coming back to the screen
            // runs SetUp again.
            ViewModel.SetUp().ConfigureAwait(false);
        }

        protected override void OnStop()
        {
            // This pairs with the subscription in OnStart, so a restarted activity never has two
            // handlers attached.
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;

            base.OnStop();
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names not listed here are ignored. Each branch reads the current value from
            // ViewModel, not from the event arguments.
            if (e.PropertyName == nameof(ViewModel.ContactDetails))
            {
                SetupContactDetails();
            }
            else if (e.PropertyName == nameof(ViewModel.AdditionalContactDetails))
            {
                SetupAdditionalContactDetails();
            }
            else if (e.PropertyName == nameof(ViewModel.IsLoading))
            {
                SetProgressIndicatorVisible(ViewModel.IsLoading);
            }
            else if (e.PropertyName == nameof(ViewModel.Title))
            {
                SetupToolbar(ViewModel.Title);
            }
        }

        private void SetupContactDetails() 
        {
            // ContactDetails is dereferenced without a null check, so it is expected to be set
            // whenever its notification arrives.
            _viewManagePolicyContainer.Visibility = ViewStates.Visible;
            
            PeltaViaContactUsDetailSectionViewModel contactDetails = ViewModel.ContactDetails;
            _labelManagePolicyHeader.Text = contactDetails.Title;
            _labelBusinessHoursSubHeader.Text = contactDetails.SupportTitle;
            _labelBusinessHoursTitle.Text = contactDetails.SupportDays;
            _labelBusinessHoursValue.Text = contactDetails.SupportTimes;
            _buttonCall.Text = contactDetails.PhoneNumber;
            
            // Removing before adding keeps exactly one DialNumber handler, even when the section
            // is refreshed several times. Removing a handler that was never added does nothing.
            _buttonCall.Click -= DialNumber;
            _buttonCall.Click += DialNumber;
        }

        private void SetupAdditionalContactDetails()
        {
            _viewAdditionalManagePolicyContainer.Visibility = ViewStates.Visible;

            PeltaViaContactUsDetailSectionViewModel contactDetails = ViewModel.AdditionalContactDetails;
            _labelAdditionalManagePolicyHeader.Text = contactDetails.Title;
            _labelAdditionalBusinessHoursSubHeader.Text = contactDetails.SupportTitle;
            _labelAdditionalBusinessHoursTitle.Text = contactDetails.SupportDays;
            _labelAdditionalBusinessHoursValue.Text = contactDetails.SupportTimes;
            _buttonAdditionalCall.Text = contactDetails.PhoneNumber;

            _buttonAdditionalCall.Click -= DialAdditionalNumber;
            _buttonAdditionalCall.Click += DialAdditionalNumber;
        }

        private void DialNumber(object sender, System.EventArgs e) 
        {
            // ContactDetails is read at tap time, so the latest section's command runs. If
            // ContactDetails is null the tap does nothing, and the command is not awaited.
            ViewModel.ContactDetails?.DialNumberCommand.ExecuteAsync().ConfigureAwait(false);
        }

        private void DialAdditionalNumber(object sender, System.EventArgs e) 
        {
            // Same tap-time lookup as DialNumber, but against AdditionalContactDetails.
            ViewModel.AdditionalContactDetails?.DialNumberCommand.ExecuteAsync().ConfigureAwait(false);
        }

        private void SetProgressIndicatorVisible(bool visible) 
        {
            if (visible)
            {
                // Shows the dialog with a fixed message while IsLoading is true. It is hidden when
                // IsLoading turns false.
                _loadingDialogComponent.ShowDialog(SupportStrings.ProgressDialogGettingContactDetails);
            }
            else 
            {
                _loadingDialogComponent.HideDialog();
            }
        }
    }
}
