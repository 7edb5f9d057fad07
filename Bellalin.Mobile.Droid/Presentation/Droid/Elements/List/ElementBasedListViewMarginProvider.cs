using System;
using Android.Content;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements.List
{
    /// <summary>
    /// Default margins of element lists: each side follows the element's ElementMargins
    /// (None 0, Small 8dp, Medium 16dp, Large 24dp, Large2X 32dp, taken as pixels: no
    /// screen density here); an element without margins gets Medium at the sides and none above or below.
    /// </summary>
    public class ElementBasedListViewMarginProvider : IElementViewMarginProvider
    {
        private readonly Context _context;

        public ElementBasedListViewMarginProvider(Context context)
        {
            _context = context;
        }

        public virtual ElementBasedItemMargins GetMarginsForElement(ElementViewModel currentViewModel, ElementViewModel previousViewModel, ElementViewModel nextViewModel = null)
        {
            var margins = currentViewModel?.ElementMargins;
            if (margins == null)
            {
                var side = ToPixels(ElementMargin.Medium);
                return new ElementBasedItemMargins(side, side, 0, 0);
            }

            var value = margins.Value;
            return new ElementBasedItemMargins(ToPixels(value.Left), ToPixels(value.Right), ToPixels(value.Top), ToPixels(value.Bottom));
        }

        protected int ToPixels(ElementMargin margin)
        {
            return margin switch
            {
                ElementMargin.Small => 8,
                ElementMargin.Medium => 16,
                ElementMargin.Large => 24,
                ElementMargin.None => 0,
                _ => 32,
            };
        }
    }
}
