// Stand-in of android.graphics.drawable.BitmapDrawable (host stand-in, plain).
using System;
using System.IO;
using Android.Graphics.Drawables;
using Android.Runtime;


namespace Android.Graphics.Drawables
{
    [Register("android/graphics/drawable/BitmapDrawable", DoNotGenerateAcw = true)]
    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        /// <summary>
        /// res is ignored, so intrinsic sizes are not scaled for density.
        /// </summary>
        public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap) : this(bitmap)
        {
        }

        public Bitmap Bitmap { get; }

        public override int IntrinsicWidth => Bitmap?.Width ?? -1;

        public override int IntrinsicHeight => Bitmap?.Height ?? -1;
    }
}
