/*
 * Keeps its own filtered copy of the elements; for each row that RecyclerView lays out, it looks
 * up the adapter position, asks the margin provider for the offsets and the background provider
 * for a colour resource, and passes each the row's element with the ones before and after it.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Views;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements.List
{
    /// <summary>
    /// Gives each row of an element list the margins (and background colour) its providers
    /// choose from the element and its neighbours. UpdateData must get the same list the adapter
    /// shows.
    /// </summary>
    public class ElementBasedItemDecorator : RecyclerView.ItemDecoration
    {
        private readonly IElementViewMarginProvider _marginProvider;
        private readonly IElementViewBackgroundProvider _backgroundProvider;
        private IList<ElementViewModel> _elements = new List<ElementViewModel>();

        public ElementBasedItemDecorator(IElementViewMarginProvider marginProvider, IElementViewBackgroundProvider backgroundProvider = null)
        {
            _marginProvider = marginProvider;
            _backgroundProvider = backgroundProvider;
        }

        public void UpdateData(IList<ElementViewModel> elements)
        {
            // Filters and copies as the adapter's UpdateData does, so that positions here match
            // the adapter's.
            _elements = elements?.Where(e => e != null).ToList() ?? new List<ElementViewModel>();
        }

        public ElementBasedItemMargins GetMargins(int position)
        {
            // No provider, or a position outside the list (GetChildAdapterPosition gives -1 for a
            // view with no adapter position), gives zero margins.
            if (_marginProvider == null || position < 0 || position >= _elements.Count)
            {
                return new ElementBasedItemMargins(0, 0, 0, 0);
            }

            // At the ends a neighbour is null: position 0 of three elements gets no previous
            // element and element 1 as next.
            return _marginProvider.GetMarginsForElement(_elements[position], At(position - 1), At(position + 1));
        }

        public int GetBackgroundColorResource(int position)
        {
            if (_backgroundProvider == null || position < 0 || position >= _elements.Count)
            {
                return 0;
            }

            return _backgroundProvider.GetBackgroundColorResourceForElement(_elements[position], At(position - 1), At(position + 1));
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            var position = parent.GetChildAdapterPosition(view);
            var margins = GetMargins(position);
            outRect.Left = margins.Left;
            outRect.Right = margins.Right;
            outRect.Top = margins.Top;
            outRect.Bottom = margins.Bottom;

            var background = GetBackgroundColorResource(position);
            // Zero means no colour, and the view's background is then left as it is.
            if (background != 0)
            {
                // The resource id is resolved to a colour value for the view's context.
                view.SetBackgroundColor(new Color(ContextCompat.GetColor(view.Context, background)));
            }
        }

        private ElementViewModel At(int index) => index >= 0 && index < _elements.Count ? _elements[index] : null;
    }
}
