// Stand-in of android.graphics.drawable Drawable, ColorDrawable, GradientDrawable (host stand-in, plain):
// no pixels, only what the code reads back.
using System;
using Android.Graphics;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
    [Register("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
    public abstract class Drawable : Java.Lang.Object
    {
        protected Drawable()
        {
        }

        protected Drawable(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public virtual int Alpha { get; set; } = 255;

        public virtual int IntrinsicWidth => -1;

        public virtual int IntrinsicHeight => -1;

        public Rect Bounds { get; } = new Rect();

        public void SetBounds(int left, int top, int right, int bottom) => Bounds.Set(left, top, right, bottom);

        public virtual void SetTint(int tintColor)
        {
            Tint = tintColor;
        }

        /// <summary>The tint last set (stand-in only).</summary>
        public int? Tint { get; private set; }

        public virtual void SetColorFilter(Color color, PorterDuff.Mode mode)
        {
            // The colour is recorded as the tint and mode is ignored, whereas Android sets a
            // colour filter that is separate from the tint.
            Tint = color;
        }

        public virtual Drawable Mutate() => this;
    }

    /// <summary>A drawable from the app's resources (R.drawable.x): its number and name.
    /// Stand-in only, not an Android type.</summary>
    [Register("android/graphics/drawable/ResourceDrawable", DoNotGenerateAcw = true)]
    public sealed class ResourceDrawable : Drawable
    {
        public ResourceDrawable(int resourceId)
        {
            ResourceId = resourceId;
            Name = Android.Util.ResourceLookup.NameOf(resourceId);
        }

        public int ResourceId { get; }

        /// <summary>"drawable/name", "mipmap/name"... or null for an unknown number.</summary>
        public string Name { get; }

        public override string ToString() => Name ?? "0x" + ResourceId.ToString("x");
    }

    [Register("android/graphics/drawable/ColorDrawable", DoNotGenerateAcw = true)]
    public class ColorDrawable : Drawable
    {
        public ColorDrawable()
        {
        }

        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public virtual Color Color { get; set; }
    }

    [Register("android/graphics/drawable/GradientDrawable", DoNotGenerateAcw = true)]
    public class GradientDrawable : Drawable
    {
        public GradientDrawable()
        {
        }

        public Color Color { get; private set; }

        public float CornerRadius { get; set; }

        public void SetColor(int argb) => Color = new Color(argb);

        public void SetColor(Color color) => Color = color;

        public void SetCornerRadius(float radius) => CornerRadius = radius;

        public void SetStroke(int width, Color color)
        {
            StrokeWidth = width;
            StrokeColor = color;
        }

        public int StrokeWidth { get; private set; }

        public Color StrokeColor { get; private set; }
    }
}
