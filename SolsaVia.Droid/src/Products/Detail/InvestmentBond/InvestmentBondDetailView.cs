/*
 * An Android screen that shows investment bond policy details in fixed views rather than a list.
 * OnCreate sets the layout and toolbar, looks up the views, and fills the heading and disclaimer
 * that never change. It then subscribes to PropertyChanged and calls SetUp. Each later change
 * updates only the view for that property: fund value, surrender value, policy number or the
 * call-to-action buttons.
 */
using System.ComponentModel;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Views.Droid.Mvx;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.InvestmentBond;
using SolsaVia.Droid.Controls;
using Android.Widget;
using Bellalin.Mobile.Presentation.Models;

namespace SolsaVia.Droid.Views.Products.Detail.InvestmentBond
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
    public class InvestmentBondDetailView : BaseSolsaViaView<InvestmentBondDetailViewModel>
    {
        private UnderlinedTitle _policyDetailsTitle;
        private TitleDetailHorizontal _fundValueTitleDetail;
        private TitleDetailHorizontal _surrenderValueTitleDetail;
        private TitleDetailHorizontal _policyNumberTitleDetail;
        private TextView _valuesDisclaimer;
        private LinearLayout _productCallToActionsContainer;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.view_investment_bond_detail);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewTitleStrings.InvestmentBondDetailsTitle;
            }

            // The lookups must run before the subscription, because the handler writes into the
            // fields they set.
            InitializeReferences();
            InitializeStaticData();

            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            ViewModel.SetUp();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        private void InitializeReferences()
        {
            _policyDetailsTitle = FindViewById<UnderlinedTitle>(Resource.Id.policy_details_title);
            _fundValueTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.fund_value_title_detail);
            _surrenderValueTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.surrender_value_title_detail);
            _policyNumberTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.policy_number_title_detail);
            _valuesDisclaimer = FindViewById<TextView>(Resource.Id.values_disclaimer);
            _productCallToActionsContainer = FindViewById<LinearLayout>(Resource.Id.product_detail_call_to_actions_container);
        }

        private void InitializeStaticData()
        {
            _policyDetailsTitle.SetText(ProductDetailStrings.PolicyDetails);
            _valuesDisclaimer.Text = ProductDetailStrings.ValuesDisclaimer;
            _valuesDisclaimer.SetFont(FontStyle.LargeLabel);
        }

        /// <summary>
        /// Each case refreshes one view from its own property. An empty property name, or any other
        /// name, matches no case and changes nothing.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.FundValue):
                {
                    _fundValueTitleDetail.SetText(ProductStrings.FundValue, ViewModel.FundValue);
                    break;
                }

                case nameof(ViewModel.SurrenderValue):
                {
                    _surrenderValueTitleDetail.SetText(ProductStrings.SurrenderValue, ViewModel.SurrenderValue);
                    break;
                }

                case nameof(ViewModel.PolicyNumber):
                {
                    _policyNumberTitleDetail.SetText(ProductDetailStrings.PolicyNumber, ViewModel.PolicyNumber);
                    break;
                }
                case nameof(ViewModel.ProductCallToActions):
                {
					SetupCallToActions();
                    break;
                }
            }
        }

		private void SetupCallToActions()
		{
            // This runs on every ProductCallToActions change, building buttons into the container
            // and passing this product's help phone number to the shared creator.
            ProductDetailCallToActionViewCreator.PopulateActionViews(this,
                LayoutInflater.From(this),
                _productCallToActionsContainer,
                ViewModel.ProductCallToActions,
                PhoneNumberStrings.InvestmentBondProductDetailHelpNumber);
		}
	}
}
