using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Bellalin.Mobile.Views.Droid.Mvx.DisplayData
{
    /// <summary>
    /// Spacing of a display data list: the list padding at both sides of every item, and the
    /// top/bottom padding above the first item and below the last.
    /// </summary>
    public class DisplayDataItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly int _topBottomPadding;
        private readonly int _sidePadding;

        public DisplayDataItemDecoration(int topBottomPadding, int sidePadding)
        {
            _topBottomPadding = topBottomPadding;
            _sidePadding = sidePadding;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            var position = parent.GetChildAdapterPosition(view);
            var count = parent.GetAdapter()?.ItemCount ?? 0;
            var top = position == 0 ? _topBottomPadding : 0;
            var bottom = position >= 0 && position == count - 1 ? _topBottomPadding : 0;
            outRect.Set(_sidePadding, top, _sidePadding, bottom);
        }
    }
}
