/*
 * Drives the explore screen. When the view is created it inflates the layout and caches its child
 * views, then links the catalog pager to its tab strip. It binds four view-model properties to the
 * update methods below and starts the view model's setup. After that, every change arrives through
 * those bindings. Loading state toggles the spinner and tabs, and the saved-quote list fills a
 * horizontal snapping carousel. The quote header configures the retrieve-quote element, and the
 * catalog display data either fills the pager or swaps in an unavailable message. Tab-strip
 * visibility is written by both the loading and the display-data updates, so whichever runs last
 * decides it.
 */
using System.Linq.Expressions;
using System.Collections.Generic;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Views.Droid.Mvx.BottomNavigation;
using Bellalin.Mobile.Views.Droid.Mvx.NewBusiness;
using SolsaVia.Core.ViewModels.Explore;
using SolsaVia.Core.ViewModels.Motor.NewBusiness.QuoteTile;
using Google.Android.Material.Tabs;
using Android.OS;
using Android.Runtime;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Presentation.Button;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.ViewModels.DisplayData.Offers.NewBusiness;
using Bellalin.Mobile.Views.Droid.Mvx;
using SolsaVia.Core.Motor.ViewModels.NewBusiness.QuoteTile;
using SolsaVia.Core.ViewModels.NewBusiness.Actions;
using AndroidX.Core.Widget;


namespace SolsaVia.Droid.Views.Explore
{
    public class ExploreView : BaseFragment<ExploreViewModel>, INavigationHubFragment
    {
        /// <summary>
        /// Given to the unavailable message as its content description, so that description stays
        /// the same whatever error text is shown.
        /// </summary>
        private const string LabelCatalogUnavailableContentDescription = "LabelCatalogUnavailable";

        private View _exploreView;
        private TextView _labelSavedQuoteHeaderTitle;
        private RecyclerView _recyclerViewSavedQuote;
        private ElementLargeActionView _elementLargeActionViewRetrieveQuote;
        private TabLayout _tabLayoutProductCatalog;
        private ProgressBar _progressBar;
        private NewBusinessOfferViewPager _viewPagerProductCatalog;
        private NestedScrollView _containerUnavailableMessage;
        private LinearSnapHelper _snapHelperSavedQuote;

        /// <summary>
        /// Built anew on each read, so the toolbar gets the view model's Title as it is at that
        /// moment.
        /// </summary>
        public ToolbarConfiguration ToolbarConfig => new ToolbarConfiguration(ToolbarTheme.Primary, ViewModel.Title);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            _exploreView = inflater.Inflate(Resource.Layout.f_explore, container, false);
            _labelSavedQuoteHeaderTitle = _exploreView.FindViewById<TextView>(Resource.Id.f_explore_saved_quote_title_tv);
            _recyclerViewSavedQuote = _exploreView.FindViewById<RecyclerView>(Resource.Id.f_explore_recycler_view_saved_quotes);
            _elementLargeActionViewRetrieveQuote = _exploreView.FindViewById<ElementLargeActionView>(Resource.Id.f_explore_retrieve_quote_element_large_action_view);
            _tabLayoutProductCatalog = _exploreView.FindViewById<TabLayout>(Resource.Id.f_explore_tab_layout);
            _viewPagerProductCatalog = _exploreView.FindViewById<NewBusinessOfferViewPager>(Resource.Id.f_explore_view_pager);
            _containerUnavailableMessage = _exploreView.FindViewById<NestedScrollView>(Resource.Id.f_explore_catalog_unavailable_view);
            _progressBar = _exploreView.FindViewById<ProgressBar>(Resource.Id.f_explore_product_catalog_progress_bar);
            // The spinner starts visible so something shows until the loading binding reports that
            // offers are no longer loading.
            _progressBar.Visibility = ViewStates.Visible;
            // The pager is linked to the tab strip before any data arrives; UpdateDisplayData
            // later only pushes tab view models into it.
            _viewPagerProductCatalog.SetUp(this, _tabLayoutProductCatalog);

            // Each binding runs its action when the named view-model property changes. The actions
            // use the views cached above, so the bindings are made after the FindViewById calls.
            Binder.BindPropertyToAction(new PropertyToActionBindingDescription<ExploreViewModel, bool>
            {
                SourceObject = ViewModel,
                Action = UpdateLoadingVisibility, SourcePropertyExpression = vm => ViewModel.IsLoadingOffers
            });

            Binder.BindPropertyToAction(new PropertyToActionBindingDescription<ExploreViewModel, IList<ElementLargeActionViewModel>>
            {
                SourceObject = ViewModel,
                Action = UpdateSavedQuoteHeader, SourcePropertyExpression = vm => vm.SavedQuoteHeader
            });

            Binder.BindPropertyToAction(new PropertyToActionBindingDescription<ExploreViewModel, ElementLargeActionViewModel>
            {
                SourceObject = ViewModel,
                Action = UpdateQuoteHeader, SourcePropertyExpression = vm => vm.QuoteHeader
            });

            Binder.BindPropertyToAction(new PropertyToActionBindingDescription<ExploreViewModel, NewBusinessOfferDisplayData>
            {
                SourceObject = ViewModel,
                Action = UpdateDisplayData, SourcePropertyExpression = vm => vm.DisplayData
            });

            // The task is started without awaiting, so the view is returned at once and the screen
            // fills in as the bindings fire.
            ViewModel.SetUp().ConfigureAwait(false);

            return _exploreView;
        }

        /// <summary>
        /// A null value is ignored and leaves the screen as it is. With tabs, the strip follows
        /// HideFilters and the pager shows them. With a null or empty tab list, both are hidden and
        /// the unavailable image and message are filled from the display data and shown instead.
        /// </summary>
        private void UpdateDisplayData(NewBusinessOfferDisplayData displayData)
        {
            if(displayData != null)
            {
                _tabLayoutProductCatalog.Visibility = ViewModel.HideFilters ? ViewStates.Gone : ViewStates.Visible;

                if(displayData.TabViewModels.IsNotNullOrEmpty())
                {
                    _viewPagerProductCatalog.UpdateData(displayData.TabViewModels);
                    _viewPagerProductCatalog.Visibility = ViewStates.Visible;
                }
                else
                {
                    // This overrides the HideFilters choice made above: with no tabs the strip is
                    // hidden either way.
                    _tabLayoutProductCatalog.Visibility = ViewStates.Gone;
                    _viewPagerProductCatalog.Visibility = ViewStates.Gone;
                    var imageCatalogOffers = _exploreView.FindViewById<ImageView>(Resource.Id.v_catalog_unavailable_image_view);
                    var textCatalogOffers = _exploreView.FindViewById<TextView>(Resource.Id.v_catalog_unavailable_message_text_view);
                    imageCatalogOffers.LoadImageData(displayData.ErrorImageData, Context, true);
                    textCatalogOffers.Text = displayData.ErrorMessage;
                    textCatalogOffers.ContentDescription = LabelCatalogUnavailableContentDescription;
                    _containerUnavailableMessage.Visibility = ViewStates.Visible;
                }
            }
        }

        /// <summary>
        /// Only a non-empty list does anything, so null or empty leaves the title and carousel as
        /// the layout defines them. Each such call rebuilds the carousel. It attaches the one snap
        /// helper, sets a horizontal layout manager and adds a spacing decoration. It then gives a
        /// new adapter the display width.
        /// </summary>
        private void UpdateSavedQuoteHeader(IList<ElementLargeActionViewModel> savedQuoteHeader)
        {
            if (savedQuoteHeader.IsNotNullOrEmpty())
            {
                _labelSavedQuoteHeaderTitle.Text = ViewModel.SavedQuoteHeaderTitle;
                // The snap helper is created once and reused, but it is attached on every call.
                if (_snapHelperSavedQuote == null)
                    _snapHelperSavedQuote = new LinearSnapHelper();
                _snapHelperSavedQuote.AttachToRecyclerView(_recyclerViewSavedQuote);
                _recyclerViewSavedQuote.HasFixedSize = true;
                _recyclerViewSavedQuote.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false));
                _recyclerViewSavedQuote.AddItemDecoration(new SavedQuoteItemDecoration(Resources.GetDimensionPixelSize(Resource.Dimension.elements_large_action_margin_big)));
                var displayMetrics = new DisplayMetrics();
                // If the fragment has no activity or any step in the chain is null, the metrics
                // keep their default values and that width is passed to the adapter.
                Activity?.WindowManager?.DefaultDisplay?.GetMetrics(displayMetrics);
                var displayWidth = displayMetrics.WidthPixels;
                // The adapter is given the view model's current SavedQuoteHeader, the same
                // property this binding watches.
                _recyclerViewSavedQuote.SetAdapter(new SavedQuoteAdapter(displayWidth, Context, ViewModel.SavedQuoteHeader));
                _labelSavedQuoteHeaderTitle.Visibility = ViewStates.Visible;
                _recyclerViewSavedQuote.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// A null header leaves the retrieve-quote element as it was.
        /// </summary>
        private void UpdateQuoteHeader(ElementLargeActionViewModel quoteHeader)
        {
            if (quoteHeader != null)
                _elementLargeActionViewRetrieveQuote.SetUp(quoteHeader);
        }

        private void UpdateLoadingVisibility(bool isLoadingOffers)
        {
            _progressBar.Visibility = isLoadingOffers ? ViewStates.Visible : ViewStates.Gone;
            // The strip shows only when offers are not loading and HideFilters is false. For
            // example, loading false with HideFilters true gives Gone.
            _tabLayoutProductCatalog.Visibility = isLoadingOffers || ViewModel.HideFilters ? ViewStates.Gone : ViewStates.Visible; 
        }
    }
}
