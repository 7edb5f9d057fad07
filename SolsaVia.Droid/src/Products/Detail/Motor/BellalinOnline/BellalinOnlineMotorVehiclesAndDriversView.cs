/*
 * Shows a motor policy's drivers and vehicle usage as five label and value rows plus a
 * make-a-change action. OnCreate inflates the layout, installs the toolbar with a fixed title,
 * lets the view model set itself up and then runs InitializeView. InitializeView looks up the
 * views, fills text once and collapses rows whose value is null or empty. No fields are kept; the
 * view model is the only shared state, read only after SetUp.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Presentation.Droid.Elements;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.Motor;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.BellalinOnline;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.BellalinOnline
{
    /// <summary>
    /// Activity listing the insured vehicle's drivers and usage, with a make-a-change action.
    /// </summary>
    [Activity(Theme = "@style/Theme.TealDark",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class BellalinOnlineMotorVehiclesAndDriversView : BaseSolsaViaView<BellalinOnlineVehiclesAndDriversViewModel>
    {
        #region Lifecycle

        /// <summary>
        /// ViewModel.SetUp runs before InitializeView so the driver and usage strings are populated
        /// when read.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ProductsDetailsMotorBellalinOnlineVehicleAndDrivers);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            // The title comes from a static string rather than the view model, so unlike the cover
            // and excess screen it can be set before ViewModel.SetUp without depending on view
            // model state.
            SupportActionBar.Title = BellalinOnlineMotorDetailStrings.VehiclesAndDrivers;

            ViewModel.SetUp();

            InitializeView();
        }

        #endregion

        #region Setup

        /// <summary>
        /// All values are bound once at creation. Each row is hidden when its value is null or
        /// empty, so a missing field removes both the label and the value instead of showing a bare
        /// label.
        /// </summary>
        private void InitializeView()
        {
            // Views are held only as locals; each id must exist in the layout inflated in
            // OnCreate, since a null result would throw on the first Text assignment below.
            var header = FindViewById<TextView>(Resource.Id.Header);
            var makeChange = FindViewById<ElementActionView>(Resource.Id.MakeAChange);
            var mainDriverValue = FindViewById<TextView>(Resource.Id.MainDriverValue);
            var additionalDriversValue = FindViewById<TextView>(Resource.Id.AdditionalDriversValue);
            var vehicleUsageValue = FindViewById<TextView>(Resource.Id.VehicleUsageValue);
            var overnightLocationValue = FindViewById<TextView>(Resource.Id.OvernightLocationValue);
            var annualMileageValue = FindViewById<TextView>(Resource.Id.AnnualMileageValue);
            var mainDriverLabel = FindViewById<TextView>(Resource.Id.MainDriverLabel);
            var additionalDriversLabel = FindViewById<TextView>(Resource.Id.AdditionalDriversLabel);
            var vehicleUsageLabel = FindViewById<TextView>(Resource.Id.VehicleUsageLabel);
            var overnightLocationLabel = FindViewById<TextView>(Resource.Id.OvernightLocationLabel);
            var annualMileageLabel = FindViewById<TextView>(Resource.Id.AnnualMileageLabel);

            // The header and labels are filled before any visibility is decided, so a label is
            // given its text even when its row is hidden further down.
            header.Text = BellalinOnlineMotorDetailStrings.VehiclesAndDriversPageHeader;
            mainDriverLabel.Text = BellalinOnlineMotorDetailStrings.MainDriverLabel;
            additionalDriversLabel.Text = BellalinOnlineMotorDetailStrings.AdditionalDriversLabel;
            vehicleUsageLabel.Text = BellalinOnlineMotorDetailStrings.VehicleUsageLabel;
            overnightLocationLabel.Text = BellalinOnlineMotorDetailStrings.OvernightLocationLabel;
            annualMileageLabel.Text = BellalinOnlineMotorDetailStrings.AnnualMileageLabel;

            // The make-a-change action is bound whatever the state of the rows below, so it always
            // shows even if every row is hidden.
            makeChange.SetUp(ViewModel.MakeAChangeViewModel);
            // Values are assigned before the checks, even when empty. Hiding is then decided from
            // the view model property itself, not from the TextView's text.
            mainDriverValue.Text = ViewModel.MainDriver;
            additionalDriversValue.Text = ViewModel.AdditionalDrivers;
            vehicleUsageValue.Text = ViewModel.VehicleUsage;
            overnightLocationValue.Text = ViewModel.OvernightLocation;
            annualMileageValue.Text = ViewModel.AnnualMileage;

            // Each of the five rows is checked on its own and no group flag overrides them, so any
            // combination can show. For example, an empty AdditionalDrivers hides only that row,
            // and the other four stay.
            if (ViewModel.MainDriver.IsNullOrEmpty())
            {
                mainDriverValue.Visibility = Android.Views.ViewStates.Gone;
                mainDriverLabel.Visibility = Android.Views.ViewStates.Gone;
            }

            if (ViewModel.AdditionalDrivers.IsNullOrEmpty())
            {
                additionalDriversLabel.Visibility = Android.Views.ViewStates.Gone;
                additionalDriversValue.Visibility = Android.Views.ViewStates.Gone;
            }

            if (ViewModel.VehicleUsage.IsNullOrEmpty())
            {
                vehicleUsageValue.Visibility = Android.Views.ViewStates.Gone;
                vehicleUsageLabel.Visibility = Android.Views.ViewStates.Gone;
            }

            if (ViewModel.OvernightLocation.IsNullOrEmpty())
            {
                overnightLocationLabel.Visibility = Android.Views.ViewStates.Gone;
                overnightLocationValue.Visibility = Android.Views.ViewStates.Gone;
            }

            if (ViewModel.AnnualMileage.IsNullOrEmpty())
            {
                annualMileageLabel.Visibility = Android.Views.ViewStates.Gone;
                annualMileageValue.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        #endregion
    }
}
