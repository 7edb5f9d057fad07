// Stand-in of androidx.core.widget NestedScrollView and TextViewCompat (host stand-in, plain).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.Core.Widget
{
    [Register("androidx/core/widget/NestedScrollView", DoNotGenerateAcw = true)]
    public class NestedScrollView : FrameLayout
    {
        public NestedScrollView(Context context) : this(context, null)
        {
        }

        public NestedScrollView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public NestedScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
        }

        protected NestedScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int ScrollX { get; private set; }
        public int ScrollY { get; private set; }
        public bool FillViewport { get; set; }
        public bool NestedScrollingEnabled { get; set; } = true;

        /// <summary>
        /// Values are stored unclamped and ScrollChange fires even when nothing moves; the real
        /// view clamps to its content.
        /// </summary>
        public void ScrollTo(int x, int y)
        {
            var oldX = ScrollX;
            var oldY = ScrollY;
            ScrollX = x;
            ScrollY = y;
            ScrollChange?.Invoke(this, new ScrollChangeEventArgs(this, x, y, oldX, oldY));
        }

        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);

        /// <summary>
        /// Returns true without scrolling, unlike the real jump to top or bottom.
        /// </summary>
        public bool FullScroll(FocusSearchDirection direction) => true;

        public event EventHandler<ScrollChangeEventArgs> ScrollChange;

        public class ScrollChangeEventArgs : EventArgs
        {
            public ScrollChangeEventArgs(NestedScrollView v, int scrollX, int scrollY, int oldScrollX, int oldScrollY)
            {
                V = v;
                ScrollX = scrollX;
                ScrollY = scrollY;
                OldScrollX = oldScrollX;
                OldScrollY = oldScrollY;
            }

            public NestedScrollView V { get; }
            public int ScrollX { get; }
            public int ScrollY { get; }
            public int OldScrollX { get; }
            public int OldScrollY { get; }
        }
    }

    [Register("androidx/core/widget/TextViewCompat", DoNotGenerateAcw = true)]
    public class TextViewCompat : Java.Lang.Object
    {
        public static void SetTextAppearance(TextView textView, int resId) => textView.SetTextAppearance(resId);

        /// <summary>
        /// Empty here; the real call tints compound drawables.
        /// </summary>
        public static void SetCompoundDrawableTintList(TextView textView, global::Android.Content.Res.ColorStateList tint)
        {
        }
    }

    [Register("androidx/core/widget/ImageViewCompat", DoNotGenerateAcw = true)]
    public class ImageViewCompat : Java.Lang.Object
    {
        public static void SetImageTintList(ImageView view, global::Android.Content.Res.ColorStateList tintList) => view.ImageTintList = tintList;
    }
}
