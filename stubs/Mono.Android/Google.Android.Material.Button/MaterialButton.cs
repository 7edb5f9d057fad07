// Stand-in of com.google.android.material.button.MaterialButton (host stand-in, plain).
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using AndroidX.AppCompat.Widget;

namespace Google.Android.Material.Button
{
    [Register("com/google/android/material/button/MaterialButton", DoNotGenerateAcw = true)]
    public class MaterialButton : AppCompatButton
    {
        public MaterialButton(Context context) : this(context, null)
        {
        }

        public MaterialButton(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public MaterialButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            if (attrs is XmlAttributeSet xml)
            {
                var icon = xml.GetAttributeValue(XmlAttributeSet.AppNamespace, "icon");
                if (icon != null)
                    Icon = DrawableFromAttribute(icon);
            }
        }

        protected MaterialButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Drawable Icon { get; set; }

        public void SetIconResource(int iconResourceId) => Icon = iconResourceId == 0 ? null : new ResourceDrawable(iconResourceId);

        public global::Android.Content.Res.ColorStateList IconTint { get; set; }

        /// <summary>
        /// Empty here, so IconTint is left as it was; MaterialButton loads the color state list
        /// from the resource and tints the icon with it.
        /// </summary>
        public void SetIconTintResource(int iconTintResourceId)
        {
        }

        public int IconSize { get; set; }

        public int IconPadding { get; set; }

        public int IconGravity { get; set; }

        public int CornerRadius { get; set; }

        public global::Android.Content.Res.ColorStateList StrokeColor { get; set; }

        public int StrokeWidth { get; set; }

        public global::Android.Content.Res.ColorStateList RippleColor { get; set; }

        public bool Checkable { get; set; }

        public bool Checked { get; set; }
    }
}
