/*
 * RecyclerView decoration that adds a fixed pixel gap below every item, the last one included.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace SolsaVia.Droid.Views
{
    public class VerticalSpaceItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly int _verticalSpaceHeight;

        public VerticalSpaceItemDecoration(int verticalSpaceHeight)
        {
            _verticalSpaceHeight = verticalSpaceHeight;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent,
            RecyclerView.State state)
        {
            // Only the bottom offset is set; for example, a height of 16 gives each item 16 px of
            // space below it and none above.
            outRect.Bottom = _verticalSpaceHeight;
        }
    }
}
