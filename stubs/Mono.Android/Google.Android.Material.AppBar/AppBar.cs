// Stand-in of com.google.android.material.appbar AppBarLayout and CollapsingToolbarLayout (host stand-in, plain).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Google.Android.Material.AppBar
{
    [Register("com/google/android/material/appbar/AppBarLayout", DoNotGenerateAcw = true)]
    public class AppBarLayout : LinearLayout
    {
        public AppBarLayout(Context context) : this(context, null)
        {
        }

        public AppBarLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public AppBarLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
            Orientation = Orientation.Vertical;
        }

        protected AppBarLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public bool Expanded { get; private set; } = true;

        public void SetExpanded(bool expanded) => Expanded = expanded;

        /// <summary>
        /// animate is ignored and only the flag changes; AppBarLayout also moves its content to the
        /// expanded or collapsed offset.
        /// </summary>
        public void SetExpanded(bool expanded, bool animate) => Expanded = expanded;
    }

    [Register("com/google/android/material/appbar/CollapsingToolbarLayout", DoNotGenerateAcw = true)]
    public class CollapsingToolbarLayout : FrameLayout
    {
        Java.Lang.ICharSequence title;

        public CollapsingToolbarLayout(Context context) : this(context, null)
        {
        }

        public CollapsingToolbarLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public CollapsingToolbarLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
            var text = attrs?.GetAttributeValue(XmlAttributeSet.AppNamespace, "title");
            if (text != null)
                title = new Java.Lang.String(ResourceLookup.ResolveText(text));
        }

        protected CollapsingToolbarLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public string Title
        {
            get => title?.ToString();
            set => title = value == null ? null : new Java.Lang.String(value);
        }

        public Java.Lang.ICharSequence TitleFormatted
        {
            get => title;
            set => title = value;
        }

        public void SetTitle(string value) => Title = value;

        public bool TitleEnabled { get; set; } = true;

        /// <summary>
        /// These color setters keep nothing here; CollapsingToolbarLayout applies the colors to its
        /// title and scrim.
        /// </summary>
        public void SetExpandedTitleColor(int color)
        {
        }

        public void SetCollapsedTitleTextColor(int color)
        {
        }

        public void SetContentScrimColor(int color)
        {
        }
    }
}
