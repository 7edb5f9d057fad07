/*
 * Shows one pension fund's name, value, unit price and number of units in header-and-detail rows,
 * plus a container of call-to-action views. OnCreate inflates the layout, finds the rows and
 * writes their fixed headers. It then attaches the property-change handler before calling the view
 * model's SetUp, so values published during setup flow into the rows. Each later change updates
 * only the row it concerns, and a new action list rebuilds the actions.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using Bellalin.Mobile.Views.Droid.Mvx;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.Pension;
using SolsaVia.Droid.Controls;
using MvvmCross.ViewModels;

namespace SolsaVia.Droid.Views.Products.Detail.Pension
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
    public class FundDetailView : BaseView<FundDetailViewModel>
    {
        /// <summary>
        /// These are resolved once in InitializeReferences, and every other method dereferences
        /// them without checking.
        /// </summary>
        TitleDetailHorizontal _fundNameTitleDetail;
        TitleDetailHorizontal _fundValueTitleDetail;
        TitleDetailHorizontal _unitPriceTitleDetail;
        TitleDetailHorizontal _numberOfUnitsTitleDetail;
        LinearLayout _productCallToActionsContainer;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.view_fund_detail);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                // The title is read once, before SetUp runs, and nothing updates it afterwards.
                SupportActionBar.Title = ViewModel.Title;
            }

            // The row fields must be resolved before headers are written and before the handler
            // can fire, because both paths dereference them.
            InitializeReferences();
            InitializeStaticData();
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            // Any value SetUp assigns raises PropertyChanged into the handler that is already
            // attached. The visibility checks below read the values as they stand when SetUp
            // returns and are not rerun by later changes.
            ViewModel.SetUp();

            // Unit price and number of units are hidden when the view model has no value for them.
            _unitPriceTitleDetail.Visibility = string.IsNullOrWhiteSpace(ViewModel.UnitPrice) ? ViewStates.Gone : ViewStates.Visible;
            _numberOfUnitsTitleDetail.Visibility = string.IsNullOrWhiteSpace(ViewModel.NumberOfUnits) ? ViewStates.Gone : ViewStates.Visible;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The view model holds this handler, and through it the activity, until the handler is
            // removed.
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        void InitializeReferences()
        {
            _fundNameTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_fund_name);
            _fundValueTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_fund_value);
            _unitPriceTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_unit_price);
            _numberOfUnitsTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_number_of_units);
            _productCallToActionsContainer = FindViewById<LinearLayout>(Resource.Id.product_call_to_actions_container);
        }

        void InitializeStaticData()
        {
            _fundNameTitleDetail.SetHeaderText(FundDetailStrings.FundName);
            _fundValueTitleDetail.SetHeaderText(FundDetailStrings.FundValue);
            _unitPriceTitleDetail.SetHeaderText(FundDetailStrings.UnitPrice);
            _numberOfUnitsTitleDetail.SetHeaderText(FundDetailStrings.NumberOfUnits);
        }

        /// <summary>
        /// Each known property refreshes only its own row. SupportPhoneNumber changes are ignored,
        /// so the actions use whatever number is present when ProductCallToActions changes.
        /// </summary>
        void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(FundDetailViewModel.FundName):
                    _fundNameTitleDetail.SetDetailText(ViewModel.FundName);
                    break;
                case nameof(FundDetailViewModel.FundValue):
                    _fundValueTitleDetail.SetDetailText(ViewModel.FundValue);
                    break;
                case nameof(FundDetailViewModel.UnitPrice):
                    _unitPriceTitleDetail.SetDetailText(ViewModel.UnitPrice);
                    break;
                case nameof(FundDetailViewModel.NumberOfUnits):
                    _numberOfUnitsTitleDetail.SetDetailText(ViewModel.NumberOfUnits);
                    break;
                case nameof(FundDetailViewModel.ProductCallToActions):
                    SetupCallToActions();
                    break;
            }
        }

        void SetupCallToActions()
        {
            // The shared creator receives this activity, an inflater for it, the container, the
            // current actions and the phone number, and builds the action views from them.
            ProductDetailCallToActionViewCreator.PopulateActionViews(this, LayoutInflater.From(this), _productCallToActionsContainer, ViewModel.ProductCallToActions, ViewModel.SupportPhoneNumber);
        }
    }
}
