// Stand-in of android.widget ImageView and ImageButton (host stand-in, plain): the image last set.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register("android/widget/ImageView", DoNotGenerateAcw = true)]
    public class ImageView : View
    {
        public ImageView(Context context) : this(context, null)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            if (attrs is XmlAttributeSet xml)
            {
                var src = xml.Android("src") ?? xml.GetAttributeValue(XmlAttributeSet.AppNamespace, "srcCompat");
                if (src != null)
                    Drawable = DrawableFromAttribute(src);
            }
        }

        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Drawable Drawable { get; private set; }

        /// <summary>The bitmap last set (stand-in only).</summary>
        public Bitmap Bitmap { get; private set; }

        public virtual void SetImageResource(int resId)
        {
            Bitmap = null;
            Drawable = resId == 0 ? null : new ResourceDrawable(resId);
        }

        public virtual void SetImageDrawable(Drawable drawable)
        {
            Bitmap = null;
            Drawable = drawable;
        }

        public virtual void SetImageBitmap(Bitmap bm)
        {
            Bitmap = bm;
            Drawable = bm == null ? null : new BitmapDrawable(bm);
        }

        /// <summary>
        /// Only the URI text is stored in this stub, and Drawable and Bitmap keep their old values,
        /// unlike Android, which loads the image from the URI and replaces the drawable.
        /// </summary>
        public void SetImageURI(Android.Net.Uri uri) => ImageUri = uri?.ToString();

        /// <summary>The image URI last set (stand-in only).</summary>
        public string ImageUri { get; private set; }

        public ScaleType ScaleType { get; set; } = ScaleType.FitCenter;

        public bool AdjustViewBounds { get; set; }

        public Android.Content.Res.ColorStateList ImageTintList { get; set; }

        public void SetColorFilter(Color color) => ColorFilter = color;

        /// <summary>
        /// The blend mode is ignored in this stub and only the colour is kept, unlike Android,
        /// which applies the colour with the given PorterDuff mode.
        /// </summary>
        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = color;

        public void ClearColorFilter() => ColorFilter = null;

        /// <summary>The colour filter last set (stand-in only).</summary>
        public Color? ColorFilter { get; private set; }
    }

    [Register("android/widget/ImageView$ScaleType", DoNotGenerateAcw = true)]
    public sealed class ScaleType : Java.Lang.Object
    {
        ScaleType(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public static ScaleType Center { get; } = new ScaleType("CENTER");
        public static ScaleType CenterCrop { get; } = new ScaleType("CENTER_CROP");
        public static ScaleType CenterInside { get; } = new ScaleType("CENTER_INSIDE");
        public static ScaleType FitCenter { get; } = new ScaleType("FIT_CENTER");
        public static ScaleType FitEnd { get; } = new ScaleType("FIT_END");
        public static ScaleType FitStart { get; } = new ScaleType("FIT_START");
        public static ScaleType FitXy { get; } = new ScaleType("FIT_XY");
        public static ScaleType Matrix { get; } = new ScaleType("MATRIX");

        public override string ToString() => Name;
    }

    [Register("android/widget/ImageButton", DoNotGenerateAcw = true)]
    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : this(context, null)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Clickable = true;
            Focusable = true;
        }

        protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
