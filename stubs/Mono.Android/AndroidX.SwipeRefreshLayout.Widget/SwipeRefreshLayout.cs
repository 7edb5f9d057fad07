// Stand-in of androidx.swiperefreshlayout.widget.SwipeRefreshLayout (host stand-in, plain).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.SwipeRefreshLayout.Widget
{
    [Register("androidx/swiperefreshlayout/widget/SwipeRefreshLayout", DoNotGenerateAcw = true)]
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : this(context, null)
        {
        }

        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs, 0, 0)
        {
        }

        protected SwipeRefreshLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public bool Refreshing { get; set; }

        public event EventHandler Refresh;

        /// <summary>
        /// The colors are ignored here; AndroidX sets the refresh spinner's colors.
        /// </summary>
        public void SetColorSchemeColors(params int[] colors)
        {
        }

        public void SetColorSchemeResources(params int[] colorResIds)
        {
        }

        /// <summary>The user's pull to refresh (stand-in only).</summary>
        public void PullToRefresh()
        {
            Refreshing = true;
            Refresh?.Invoke(this, EventArgs.Empty);
        }
    }
}
