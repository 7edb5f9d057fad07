// Stand-in of androidx.cardview.widget.CardView (host stand-in, plain).
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using AndroidX.CardView.Widget;


namespace AndroidX.CardView.Widget
{
    [Register("androidx/cardview/widget/CardView", DoNotGenerateAcw = true)]
    public class CardView : global::Android.Widget.FrameLayout
    {
        public CardView(Context context) : this(context, null)
        {
        }

        public CardView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public CardView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
        }

        protected CardView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Only stored here; the real CardView redraws its background when these change.
        /// </summary>
        public float Radius { get; set; }

        public float CardElevation { get; set; }

        public float MaxCardElevation { get; set; }

        public bool UseCompatPadding { get; set; }

        public bool PreventCornerOverlap { get; set; } = true;

        /// <summary>The card's background colour last set (stand-in only).</summary>
        public int CardBackgroundColorValue { get; private set; }

        public void SetCardBackgroundColor(Color color) => CardBackgroundColorValue = color;

        public void SetCardBackgroundColor(int color) => CardBackgroundColorValue = color;

        public void SetCardBackgroundColor(global::Android.Content.Res.ColorStateList color) => CardBackgroundColorValue = color?.DefaultColor ?? 0;

        /// <summary>
        /// Sets plain padding; the real CardView keeps content padding separate.
        /// </summary>
        public void SetContentPadding(int left, int top, int right, int bottom) => SetPadding(left, top, right, bottom);
    }
}
