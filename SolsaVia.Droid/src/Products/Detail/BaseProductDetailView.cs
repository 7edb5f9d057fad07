/*
 * Serves as the base activity for product detail screens. OnCreate inflates the shared detail
 * layout, looks up the collapsing toolbar, header, call-to-action view and list, and sets up the
 * support action bar. It then binds the view model's DisplayModel to the DetailsViewModel property
 * and calls SetUp. Each time that property is assigned, its setter calls PopulateView, which
 * pushes the header, call-to-action, status and information parts into the widgets. The widget
 * fields must be filled before the binding is created, because PopulateView uses them.
 */
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Droid.Details;
using Bellalin.Mobile.Presentation.Droid.Details.CallToAction;
using Bellalin.Mobile.Presentation.Droid.Details.Header;
using Bellalin.Mobile.ViewModels.Binding;
using Google.Android.Material.AppBar;
using SolsaVia.Core.ViewModels.Products.Detail;

namespace SolsaVia.Droid.Views.Products.Detail
{
    public abstract class BaseProductDetailView<TViewModel> : BaseSolsaViaView<TViewModel>
        where TViewModel : BaseDetailViewModel
    {
        /// <summary>
        /// Backing field for DetailsViewModel. Assign through the property so the widgets are
        /// refreshed.
        /// </summary>
        DetailsViewModel _detailsViewModel;

        CollapsingToolbarLayout _collapsingToolbarProductDetail;
        DetailsCollapsingHeaderView _headerViewDetails;
        DetailsCallToActionView _callToActionViewHeader;
        RecyclerView _recyclerViewDetails;

        public DetailsViewModel DetailsViewModel
        {
            get => _detailsViewModel;
            // Every assignment, including a repeat of the same value, rebuilds the screen. A null
            // value leaves the current content in place.
            set
            {
                _detailsViewModel = value;
                PopulateView();
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.view_product_detail);

            // These lookups come before the binding below, since the first value it delivers
            // reaches PopulateView, which uses these fields.
            _collapsingToolbarProductDetail = FindViewById<CollapsingToolbarLayout>(Resource.Id.collapsingToolbarProductDetail);
            _headerViewDetails = FindViewById<DetailsCollapsingHeaderView>(Resource.Id.headerViewDetails);
            _callToActionViewHeader = FindViewById<DetailsCallToActionView>(Resource.Id.callToActionViewHeader);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbarProductDetail);
            SetSupportActionBar(toolbar);
            SupportActionBar?.SetDisplayHomeAsUpEnabled(true);

            _recyclerViewDetails = FindViewById<RecyclerView>(Resource.Id.recyclerViewDetails);
            _recyclerViewDetails.SetLayoutManager(new LinearLayoutManager(this));
            // Tells RecyclerView that adapter changes do not change its own size, so it can skip
            // relayout of the parent.
            _recyclerViewDetails.HasFixedSize = true;

            // Copies the view model's DisplayModel into this view's DetailsViewModel property, so
            // each delivered value runs PopulateView.
            Binder.BindPropertyToProperty<BaseDetailViewModel, BaseProductDetailView<TViewModel>, DetailsViewModel>(
                new PropertyToPropertyBindingDescription<BaseDetailViewModel, BaseProductDetailView<TViewModel>, DetailsViewModel>()
                {
                    DestinationObject = this,
                    SourceObject = ViewModel,
                    SourcePropertyExpression = vm => vm.DisplayModel,
                    DestinationPropertyExpression = v => v.DetailsViewModel
                });

            // SetUp is called after the binding exists, so a DisplayModel produced during set-up
            // reaches the view.
            ViewModel.SetUp();
        }

        void UpdateDisplayData(DetailsViewModel detailsViewModel)
        {
            DetailsViewModel = detailsViewModel;
        }

        void PopulateView()
        {
            if (DetailsViewModel != null)
            {
                // A missing header model leaves the collapsing toolbar with a null title.
                _collapsingToolbarProductDetail.SetTitle(DetailsViewModel.HeaderViewModel?.Title);

                _headerViewDetails.SetUp(DetailsViewModel.HeaderViewModel);

                // With no call-to-action model the view is hidden. This branch never sets it
                // visible again.
                if (DetailsViewModel.CallToActionViewModel != null)
                {
                    _callToActionViewHeader.Initialize(DetailsViewModel.CallToActionViewModel);
                }
                else
                {
                    _callToActionViewHeader.Visibility = ViewStates.Gone;
                }

                // Each population creates a fresh adapter from the status and information parts,
                // replacing any earlier one.
                _recyclerViewDetails.SetAdapter(new DetailsAdapter(this,
                    DetailsViewModel?.StatusViewModel,
                    DetailsViewModel?.InformationViewModel));
            }
        }
    }
}
