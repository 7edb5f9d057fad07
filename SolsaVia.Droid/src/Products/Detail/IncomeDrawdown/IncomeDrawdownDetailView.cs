/*
 * An Android screen that lists income drawdown policy details in a RecyclerView through a
 * ProductDetailAdapter. OnCreate builds the toolbar and list, subscribes to the view model's
 * PropertyChanged, and then calls SetUp. The adapter is filled only when a change with an empty
 * property name arrives. At that point DataState chooses either a section with fund and transfer
 * values and a disclaimer, or a section with only the policy number and the insufficient-data
 * message. The subscription is removed in OnDestroy.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.ViewModels.Support.Products;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.IncomeDrawdown;

namespace SolsaVia.Droid.Views.Products.Detail.IncomeDrawdown
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
    public class IncomeDrawdownDetailView : BaseSolsaViaView<IncomeDrawdownDetailViewModel>
    {
        private ProductDetailAdapter _detailAdapter;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.view_income_drawdown_detail);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ProductStrings.IncomeDrawdown;
            }

            var productDetailRecyclerView = FindViewById<RecyclerView>(Resource.Id.product_detail_recycler_view);
            productDetailRecyclerView.SetLayoutManager(new LinearLayoutManager(this));
            productDetailRecyclerView.HasFixedSize = true;

            _detailAdapter = new ProductDetailAdapter(this);
            productDetailRecyclerView.SetAdapter(_detailAdapter);

            // Subscribing before SetUp lets any notification raised during setup reach the
            // handler.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            ViewModel.SetUp();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Changes to single named properties are ignored, and only a whole-object notification
            // rebuilds the list.
            if (e.PropertyName == string.Empty)
            {
                // The binding is either initializing the view model so wait
                // until it has completed before populating the form
                if (ViewModel.DataState == ProductDataState.SufficientData)
                {
                    _detailAdapter.UpdateData(CreateSufficientDataSectionList(), ViewModel.CallToActionViewModel);
                }
                else
                {
                    _detailAdapter.UpdateData(CreateInsufficientDataSectionList(), ViewModel.CallToActionViewModel);
                }
            }
        }

        private IList<ProductDetailSection> CreateSufficientDataSectionList()
        {
            // These rows are appended after the policy number, so the section reads policy number,
            // fund value, then transfer value.
            var additionalItems = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>(ProductStrings.FundValue, ViewModel.FundValue),
                new KeyValuePair<string, string>(ProductDetailStrings.TransferValue, ViewModel.TransferValue)
            };

            return CreateDataList(ProductDetailStrings.ValuesDisclaimer, additionalItems);
        }

        private IList<ProductDetailSection> CreateInsufficientDataSectionList()
        {
            return CreateDataList(ViewModel.DataInsufficientMessage);
        }

        /// <summary>
        /// Builds one PolicyDetails section whose first row is always the policy number. Any
        /// additionalItems follow in order, and footerMessage becomes the section footer. In the
        /// insufficient case this gives one row with the view model's message below it.
        /// </summary>
        private IList<ProductDetailSection> CreateDataList(string footerMessage, IList<KeyValuePair<string, string>> additionalItems = null)
        {
            var dataSource = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>(ProductDetailStrings.PolicyNumber, ViewModel.PolicyNumber)
            };

            if (additionalItems != null)
            {
                dataSource.AddRange(additionalItems);
            }

            return new List<ProductDetailSection>
            {
                new ProductDetailSection(ProductDetailStrings.PolicyDetails, dataSource, footerMessage)
            };
        }
    }
}
