/*
 * Spaces the saved quote cards by giving every item a right margin and only the first item a left
 * margin. With a margin of 16, the first card gets 16 on both sides and each later card gets 16 on
 * its right, leaving 16 between cards.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace SolsaVia.Droid.Views.Explore
{
    public class SavedQuoteItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly int _marginPx;

        public SavedQuoteItemDecoration(
            int marginPx)
        {
            _marginPx = marginPx;
        }

        public override void GetItemOffsets(
            Rect outRect,
            View view,
            RecyclerView parent,
            RecyclerView.State state)
        {
            base.GetItemOffsets(outRect, view, parent, state);

            if (parent.GetChildAdapterPosition(view) == 0)
            {
                // Add left margin to the first element.
                outRect.Left = _marginPx;
            }

            outRect.Right = _marginPx;
        }
    }
}
