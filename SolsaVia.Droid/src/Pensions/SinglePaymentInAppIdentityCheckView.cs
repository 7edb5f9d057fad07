/*
 * Shows the identity-check step as a vertical list of element view models. OnCreate builds a
 * RecyclerView with an element adapter and an item decorator, then gives both the same element
 * list. The decorator gets each element's background color and margins from the two providers
 * defined below. Each provider judges an element by its own type and by the types of its previous
 * and next neighbours. The help menu item runs the view model's exit command.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.List;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
    [Activity(
        Theme = "@style/Theme.Primary.Light.LightActionBar",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
        WindowSoftInputMode = Android.Views.SoftInput.StateHidden)]
    public class SinglePaymentInAppIdentityCheckView : BaseSolsaViaView<SinglePaymentInAppIdentityCheckViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Activity_SinglePaymentInAppIdentityCheck);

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
            var marginProvider = new SinglePaymentInAppIdentityCheckViewMarginProvider(this);
            var backgroundProvider = new SinglePaymentInAppIdentityCheckViewBackgroundProvider();
            var itemDecorator = new ElementBasedItemDecorator(marginProvider, backgroundProvider);

            // RecyclerView
            var recyclerView = FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.recyclerViewElements);

            recyclerView.SetLayoutManager(new AndroidX.RecyclerView.Widget.LinearLayoutManager(this));
            // Tells the RecyclerView that changes to the adapter's content do not change its own
            // size, which lets it skip resizing itself.
            recyclerView.HasFixedSize = true;

            recyclerView.SetAdapter(elementBasedAdapter);

            recyclerView.AddItemDecoration(itemDecorator);

            // The decorator gets the same list as the adapter, so the neighbours the providers see
            // match the rows the adapter shows.
            elementBasedAdapter.UpdateData(ViewModel.Elements);
            itemDecorator.UpdateData(ViewModel.Elements);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.NeedHelpMenu, menu);

            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.needHelpButton:
                    // Started without awaiting, and the item is reported as handled at once.
                    ViewModel.ExitCommand.ExecuteAsync();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }
    }

    /// <summary>
    /// Returns a color resource id for each element. Switch arms are tried from top to bottom, so a
    /// guarded arm must stay above any broader arm for the same type.
    /// </summary>
    public class SinglePaymentInAppIdentityCheckViewBackgroundProvider : IElementViewBackgroundProvider
    {
        public int GetBackgroundColorResourceForElement(
            ElementViewModel currentViewModel,
            ElementViewModel previousViewModel,
            ElementViewModel nextViewModel = null)
        {
            // A divider right after a text input is white. A links element followed by a text that
            // is not right-aligned is white. Links before a right-aligned text, or before anything
            // else, fall through to transparent. Every text input is white, and any other type is
            // transparent.
            return currentViewModel switch
            {
                ElementDividerViewModel _ when previousViewModel is ElementTextInputViewModel
                    => Resource.Color.color_white,
                ElementLinksViewModel _ when nextViewModel is ElementTextViewModel textViewModel &&
                    textViewModel.Alignment != Alignment.Right => Resource.Color.color_white,
                ElementTextInputViewModel _
                    => Resource.Color.color_white,
                ElementTextViewModel _
                    => GetTextViewModelBackgroundColorResource(previousViewModel, nextViewModel),
                _ => Android.Resource.Color.Transparent
            };
        }

        /// <summary>
        /// The previous element decides, and the next element settles two cases. A text after a
        /// divider is white unless an action follows, which makes it transparent. A text after
        /// links is white unless a divider follows. A text that comes first (previous is null) or
        /// follows anything else is transparent.
        /// </summary>
        private static int GetTextViewModelBackgroundColorResource(ElementViewModel previousViewModel, ElementViewModel nextViewModel = null)
        {
            return previousViewModel switch
            {
                ElementDividerViewModel _ when nextViewModel is ElementActionViewModel => Android.Resource.Color.Transparent,
                ElementLinksViewModel _ when nextViewModel is ElementDividerViewModel => Android.Resource.Color.Transparent,
                ElementDividerViewModel _ => Resource.Color.color_white,
                ElementLinksViewModel _ => Resource.Color.color_white,
                ElementTextInputViewModel _ => Resource.Color.color_white,
                _ => Android.Resource.Color.Transparent
            };
        }
    }

    /// <summary>
    /// Works out margins in pixels from dimension resources, read through the context passed in
    /// (here, the activity).
    /// </summary>
    public class SinglePaymentInAppIdentityCheckViewMarginProvider : IElementViewMarginProvider
    {
        private readonly Android.Content.Context _context;

        public SinglePaymentInAppIdentityCheckViewMarginProvider(Android.Content.Context context)
        {
            _context = context;
        }

        public ElementBasedItemMargins GetMarginsForElement(
            ElementViewModel currentViewModel,
            ElementViewModel previousViewModel,
            ElementViewModel nextViewModel = null)
        {
            var (leftMargin, rightMargin) = GetHorizontalMargins(currentViewModel);
            var (topMargin, bottomMargin) = GetVerticalMargins(currentViewModel, previousViewModel, nextViewModel);

            return new ElementBasedItemMargins(leftMargin, rightMargin, topMargin, bottomMargin);
        }

        private Tuple<int, int> GetHorizontalMargins(ElementViewModel currentViewModel)
        {
            var leftMargin = 0;
            var rightMargin = 0;

            // Dividers keep zero side margins, so they span the full width. Every other element
            // gets the normal left and right margins.
            if (!(currentViewModel is ElementDividerViewModel))
            {
                leftMargin = _context.Resources.GetDimensionPixelSize(Resource.Dimension.element_view_margin_left_normal);
                rightMargin = _context.Resources.GetDimensionPixelSize(Resource.Dimension.element_view_margin_right_normal);
            }

            return Tuple.Create(leftMargin, rightMargin);
        }

        private Tuple<int, int> GetVerticalMargins(
            ElementViewModel currentViewModel,
            ElementViewModel previousViewModel,
            ElementViewModel nextViewModel = null)
        {
            // The first matching arm wins. An action after a text gets finalText, otherwise
            // normal. Dividers and images get finalText. A text after a divider, links or text
            // input gets finalText, otherwise normal. Links get extraSmall, text inputs get their
            // own size, and anything else gets 0.
            var topMarginResource = currentViewModel switch
            {
                ElementActionViewModel _ when previousViewModel is ElementTextViewModel => Resource.Dimension.element_view_margin_top_finalText,
                ElementActionViewModel _ => Resource.Dimension.element_view_margin_top_normal,
                ElementDividerViewModel _ => Resource.Dimension.element_view_margin_top_finalText,
                ElementImageViewModel _ => Resource.Dimension.element_view_margin_top_finalText,
                ElementTextViewModel _ when previousViewModel is ElementDividerViewModel ||
                    previousViewModel is ElementLinksViewModel ||
                    previousViewModel is ElementTextInputViewModel => Resource.Dimension.element_view_margin_top_finalText,
                ElementTextViewModel _ => Resource.Dimension.element_view_margin_top_normal,
                ElementLinksViewModel _ => Resource.Dimension.element_view_margin_top_extraSmall,
                ElementTextInputViewModel _ => Resource.Dimension.element_view_margin_text_input_top,
                _ => 0
            };

            // Here 0 means "no margin", not a resource id, so the resource lookup is skipped for
            // it.
            var topMargin = topMarginResource != 0 ? _context.Resources.GetDimensionPixelSize(topMarginResource) : 0;
            // Only the last element, which has no next neighbour, gets a bottom margin. Spacing
            // between rows comes only from the top margin of the lower row.
            var bottomMargin = nextViewModel == null ? _context.Resources.GetDimensionPixelSize(Resource.Dimension.element_view_margin_bottom_apex) : 0;

            return Tuple.Create(topMargin, bottomMargin);
        }
    }
}
