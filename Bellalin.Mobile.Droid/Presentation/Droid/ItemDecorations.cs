/*
 * Two RecyclerView item decorations that set only the top offset of each row, chosen from the
 * row's adapter position rather than its index among the children on screen.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Bellalin.Mobile.Presentation.Droid
{
    /// <summary>
    /// Vertical space between list rows (and above the first row when includeFirst).
    /// </summary>
    public class VerticalListSpaceItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly int _space;
        private readonly bool _includeFirst;

        public VerticalListSpaceItemDecoration(int space, bool includeFirst = true)
        {
            _space = space;
            _includeFirst = includeFirst;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            var position = parent.GetChildAdapterPosition(view);
            // With includeFirst false, position 0 gets 0 and every later row gets _space. A view
            // with no adapter position (-1) also gets 0, because -1 > 0 is false.
            outRect.Top = position > 0 || _includeFirst ? _space : 0;
        }
    }

    /// <summary>
    /// Space above the first list row only.
    /// </summary>
    public class FirstItemListSpaceItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly int _space;

        public FirstItemListSpaceItemDecoration(int space)
        {
            _space = space;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            // Only the row at adapter position 0 gets the space. Every other row gets a top offset
            // of 0, including one with no adapter position.
            outRect.Top = parent.GetChildAdapterPosition(view) == 0 ? _space : 0;
        }
    }
}
