// Stand-in of com.google.android.material.card.MaterialCardView (host stand-in, plain).
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using AndroidX.CardView.Widget;


namespace Google.Android.Material.Card
{
    [Register("com/google/android/material/card/MaterialCardView", DoNotGenerateAcw = true)]
    public class MaterialCardView : CardView
    {
        public MaterialCardView(Context context) : this(context, null)
        {
        }

        public MaterialCardView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public MaterialCardView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected MaterialCardView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int StrokeWidth { get; set; }

        public int StrokeColor { get; set; }

        public void SetStrokeColor(int color) => StrokeColor = color;

        public bool Checkable { get; set; }

        /// <summary>
        /// Settable whatever Checkable holds; MaterialCardView changes its checked state only when
        /// it is checkable and enabled.
        /// </summary>
        public bool Checked { get; set; }
    }
}
