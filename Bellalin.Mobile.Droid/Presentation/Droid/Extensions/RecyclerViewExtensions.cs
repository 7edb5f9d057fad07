using AndroidX.RecyclerView.Widget;

namespace Bellalin.Mobile.Presentation.Droid.Extensions
{
    public static class RecyclerViewExtensions
    {
        /// <summary>
        /// A horizontal list that snaps to one item at a time, with peekAmount pixels of the
        /// neighbours left showing at each side.
        /// </summary>
        public static void SetHorizontalSnapScrolling(this RecyclerView recyclerView, int peekAmount)
        {
            recyclerView.SetLayoutManager(new LinearLayoutManager(recyclerView.Context, LinearLayoutManager.Horizontal, false));
            recyclerView.SetPadding(peekAmount, recyclerView.PaddingTop, peekAmount, recyclerView.PaddingBottom);
            new LinearSnapHelper().AttachToRecyclerView(recyclerView);
        }

        public static void SetNestedScrolling(this RecyclerView recyclerView, bool enabled)
        {
            recyclerView.NestedScrollingEnabled = enabled;
        }
    }
}
