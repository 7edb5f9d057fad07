/*
 * Protection product detail screen. It sets up a toolbar with up navigation and a fixed title, and
 * caches an underlined section title, five title/detail rows and a container for call-to-action
 * views. It then subscribes to the view model's PropertyChanged and calls SetUp. Each row is
 * written only when its property is announced, so the rows are filled by notifications rather than
 * read at creation. The subscription lasts from OnCreate to OnDestroy, so updates also arrive
 * while the activity is stopped.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using MvvmCross.ViewModels;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.Protection;
using SolsaVia.Droid.Controls;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace SolsaVia.Droid.Views.Products.Detail.Protection
{
    [Activity(
            Theme = "@style/Theme.Secondary",
            ScreenOrientation = ScreenOrientation.Portrait)]
    public class ProtectionDetailView : BaseSolsaViaView<ProtectionDetailViewModel>
    {
        /// <summary>
        /// Held as fields because the property-change handler fills them after OnCreate has
        /// returned.
        /// </summary>
        private UnderlinedTitle _policyDetailsTitle;
        private TitleDetailHorizontal _policyNumberTitleDetail;
        private TitleDetailHorizontal _sumAssuredTitleDetail;
        private TitleDetailHorizontal _premiumTitleDetail;
        private TitleDetailHorizontal _coverTitleDetail;
        private TitleDetailHorizontal _expiresTitleDetail;

        private LinearLayout _productCallToActionsContainer;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.ProtectionDetailView);
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            // If no support action bar is available, the up arrow and title are skipped rather
            // than throwing.
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewTitleStrings.LifeInsuranceProductDetailsTitle;
            }

            // The references must be looked up before the handler is attached, because the handler
            // writes to these fields.
            InitializeReferences();
            InitializeStaticData();
            // Subscribing before SetUp matters: notifications raised during SetUp would otherwise
            // be missed, and nothing else fills the rows.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            ViewModel.SetUp();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Removing the handler stops the view model from updating this destroyed activity's
            // views.
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        private void InitializeStaticData()
        {
            _policyDetailsTitle.SetText(ProductDetailStrings.PolicyDetails);
        }

        private void InitializeReferences()
        {
            _policyDetailsTitle = FindViewById<UnderlinedTitle>(Resource.Id.policyDetailsTitle);
            _policyNumberTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.policyNumber);
            _sumAssuredTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.sumAssured);
            _premiumTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.premium);
            _coverTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.type);
            _expiresTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.expiresAt);

            _productCallToActionsContainer = FindViewById<LinearLayout>(Resource.Id.productCallToActionsContainer);
        }

        /// <summary>
        /// Each case refreshes one row, pairing a fixed label with the new value. Property names
        /// not listed are ignored.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.PolicyNumber):
                    _policyNumberTitleDetail.SetText(ProductDetailStrings.PolicyNumber, ViewModel.PolicyNumber);
                    break;
                case nameof(ViewModel.SumAssured):
                    _sumAssuredTitleDetail.SetText(ProductStrings.SumAssured, ViewModel.SumAssured);
                    break;
                case nameof(ViewModel.Premium):
                    _premiumTitleDetail.SetText(ProductDetailStrings.Premium, ViewModel.Premium);
                    break;
                case nameof(ViewModel.Cover):
                    _coverTitleDetail.SetText(ProductDetailStrings.Cover, ViewModel.Cover);
                    break;
                case nameof(ViewModel.Expires):
                    _expiresTitleDetail.SetText(ProductDetailStrings.Expires, ViewModel.Expires);
                    break;
                // The call-to-action views are rebuilt from the whole list each time the list
                // property changes.
                case nameof(ViewModel.ProductCallToActions):
                    SetupCallToActions();
                    break;
            }
        }

        private void SetupCallToActions()
        {
            // This activity, an inflater made from it, the container, the current list and the
            // protection help number are handed to the creator, which builds the action views
            // inside the container.
            ProductDetailCallToActionViewCreator
                .PopulateActionViews(
                    this,
                    LayoutInflater.From(this),
                    _productCallToActionsContainer,
                    ViewModel.ProductCallToActions,
                    PhoneNumberStrings.ProtectionProductDetailHelpNumber);
        }
    }
}
