using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Bellalin.Mobile.Presentation.Droid.Carousel
{
    /// <summary>
    /// Base of the adapters of side-scrolling card lists: every card is sized from the width of
    /// the list's parent (the screen width) so that one card fills most of it and the next one
    /// peeks in. Subclasses call ResizeView on each item view they make.
    /// </summary>
    public abstract class BaseHorizontalListResizingRecyclerViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Share of the parent width a card takes.
        /// </summary>
        public const float DefaultItemWidthFraction = 0.85f;

        protected BaseHorizontalListResizingRecyclerViewAdapter(int parentWidth)
        {
            ParentWidth = parentWidth;
        }

        public int ParentWidth { get; }

        protected virtual float ItemWidthFraction => DefaultItemWidthFraction;

        /// <summary>
        /// The width each card gets, in pixels.
        /// </summary>
        public int ItemWidth => Math.Max(0, (int)(ParentWidth * ItemWidthFraction));

        /// <summary>
        /// Gives the view the card width (its height is left as it is, or wraps its content).
        /// </summary>
        protected void ResizeView(View view)
        {
            if (view == null)
            {
                return;
            }

            var layoutParameters = view.LayoutParameters
                                   ?? new RecyclerView.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            layoutParameters.Width = ItemWidth;
            view.LayoutParameters = layoutParameters;
        }
    }
}
