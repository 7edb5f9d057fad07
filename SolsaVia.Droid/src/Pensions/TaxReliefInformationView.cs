/*
 * Shows tax relief information as a vertical RecyclerView of element view models. An adapter draws
 * the elements, and an item decorator spaces them using the margin provider defined here; no
 * background provider is given. Margins depend on position in the list: the first element, the
 * last element, and links or extra-small text each get their own spacing.
 */
using System;
using Android.App;
using Android.OS;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.List;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
    [Activity(
        Theme = "@style/Theme.Secondary",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class TaxReliefInformationView : BaseSolsaViaView<TaxReliefInformationViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_taxrelief_information);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = SinglePaymentInAppCommonStrings.PageTitle;
            }

            // Adapter
            var elementBasedAdapter = new ElementBasedAdapter(this, new ElementViewHolderFactory());

            // Decoration
            var marginProvider = new TaxReliefInformationViewMarginProvider(this);
            var itemDecorator = new ElementBasedItemDecorator(marginProvider, null);

            // RecyclerView
            var recyclerView = FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.recyclerViewElements);

            recyclerView.SetLayoutManager(new AndroidX.RecyclerView.Widget.LinearLayoutManager(this));
            recyclerView.HasFixedSize = true;

            recyclerView.SetAdapter(elementBasedAdapter);

            recyclerView.AddItemDecoration(itemDecorator);

            elementBasedAdapter.UpdateData(ViewModel.Elements);
            // The decorator gets the same list as the adapter, so margins are worked out for the
            // rows actually shown.
            itemDecorator.UpdateData(ViewModel.Elements);
        }
    }

    /// <summary>
    /// Unlike the identity-check provider, this one gives every element, dividers included, the
    /// normal side margins.
    /// </summary>
    public class TaxReliefInformationViewMarginProvider : IElementViewMarginProvider
    {
        private readonly Android.Content.Context _context;

        public TaxReliefInformationViewMarginProvider(Android.Content.Context context)
        {
            _context = context;
        }

        public ElementBasedItemMargins GetMarginsForElement(
            ElementViewModel currentViewModel,
            ElementViewModel previousViewModel,
            ElementViewModel nextViewModel = null)
        {
            var (leftMargin, rightMargin) = GetHorizontalMargins();
            var (topMargin, bottomMargin) = GetVerticalMargins(currentViewModel, previousViewModel, nextViewModel);

            return new ElementBasedItemMargins(leftMargin, rightMargin, topMargin, bottomMargin);
        }

        private Tuple<int, int> GetHorizontalMargins()
        {
            var leftMargin = _context.Resources.GetDimensionPixelSize(Resource.Dimension.element_view_margin_left_normal);
            var rightMargin = _context.Resources.GetDimensionPixelSize(Resource.Dimension.element_view_margin_right_normal);

            return Tuple.Create(leftMargin, rightMargin);
        }

        public Tuple<int, int> GetVerticalMargins(ElementViewModel currentViewModel, ElementViewModel previousViewModel, ElementViewModel nextViewModel = null)
        {
            // The first match wins. The first element (previous is null) gets the apex top margin
            // whatever its type. After that, links and ExtraSmall text get extraSmall, and
            // everything else gets normal. For a non-text element the as-cast gives null, so the
            // Style check is false. Example: text, links, ExtraSmall text, image gives apex,
            // extraSmall, extraSmall, normal.
            var topMarginResource = previousViewModel switch
            {
                null => Resource.Dimension.element_view_margin_top_apex,
                _ when currentViewModel is ElementLinksViewModel || (currentViewModel as ElementTextViewModel)?.Style == ElementTextStyle.ExtraSmall => Resource.Dimension.element_view_margin_top_extraSmall,
                _ => Resource.Dimension.element_view_margin_top_normal,
            };

            // Every arm names a dimension resource, so the lookup always runs; there is no 0 case
            // as in the identity-check provider.
            var topMargin = _context.Resources.GetDimensionPixelSize(topMarginResource);
            // Only the last element gets the apex bottom margin, which leaves extra space at the
            // end of the list. Every other element relies on the top margin of the element below
            // it.
            var bottomMargin = nextViewModel == null ? _context.Resources.GetDimensionPixelSize(Resource.Dimension.element_view_margin_bottom_apex) : 0;

            return Tuple.Create(topMargin, bottomMargin);
        }
    }
}
