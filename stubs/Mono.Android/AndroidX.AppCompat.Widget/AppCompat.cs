// Stand-in of androidx.appcompat.widget Toolbar and AppCompat* widgets (host stand-in, plain).
// The toolbar's title, navigation button and menu.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    /// <summary>
    /// Toolbar keeping its title, subtitle, navigation icon and menu as plain properties. It reads
    /// title, subtitle and navigationIcon from app-namespace XML attributes at inflation and
    /// creates the menu on first use.
    /// </summary>
    [Register("androidx/appcompat/widget/Toolbar", DoNotGenerateAcw = true)]
    public class Toolbar : ViewGroup
    {
        Java.Lang.ICharSequence title;
        HostMenu menu;

        public Toolbar(Context context) : this(context, null)
        {
        }

        public Toolbar(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public Toolbar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
            if (attrs is XmlAttributeSet xml)
            {
                var text = xml.GetAttributeValue(XmlAttributeSet.AppNamespace, "title");
                if (text != null)
                    title = new Java.Lang.String(ResourceLookup.ResolveText(text));
                var subtitle = xml.GetAttributeValue(XmlAttributeSet.AppNamespace, "subtitle");
                if (subtitle != null)
                    Subtitle = ResourceLookup.ResolveText(subtitle);
                var icon = xml.GetAttributeValue(XmlAttributeSet.AppNamespace, "navigationIcon");
                if (icon != null)
                    NavigationIcon = DrawableFromAttribute(icon);
            }
        }

        protected Toolbar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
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

        public void SetTitle(int resId) => Title = ResourceLookup.GetString(resId);

        public string Subtitle { get; set; }

        public void SetSubtitle(int resId) => Subtitle = ResourceLookup.GetString(resId);

        public int TitleTextColor { get; private set; }

        public void SetTitleTextColor(Color color) => TitleTextColor = color;

        public void SetTitleTextColor(int color) => TitleTextColor = color;

        /// <summary>
        /// Empty body here and in both SetContentInsets methods; AppCompat applies the color and
        /// the insets.
        /// </summary>
        public void SetSubtitleTextColor(Color color)
        {
        }

        public Drawable NavigationIcon { get; set; }

        public void SetNavigationIcon(int resId) => NavigationIcon = resId == 0 ? null : new ResourceDrawable(resId);

        public void SetNavigationIcon(Drawable icon) => NavigationIcon = icon;

        public string NavigationContentDescription { get; set; }

        public Drawable OverflowIcon { get; set; }

        public Drawable Logo { get; set; }

        public void SetLogo(int resId) => Logo = resId == 0 ? null : new ResourceDrawable(resId);

        public int ContentInsetStartWithNavigation { get; set; }

        public void SetContentInsetsAbsolute(int contentInsetLeft, int contentInsetRight)
        {
        }

        public void SetContentInsetsRelative(int contentInsetStart, int contentInsetEnd)
        {
        }

        public IMenu Menu => menu ?? (menu = new HostMenu(Context));

        public void InflateMenu(int resId) => new MenuInflater(Context).Inflate(resId, Menu);
    }

    [Register("androidx/appcompat/widget/AppCompatButton", DoNotGenerateAcw = true)]
    public class AppCompatButton : Button
    {
        public AppCompatButton(Context context) : this(context, null)
        {
        }

        public AppCompatButton(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public AppCompatButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
        }

        protected AppCompatButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    /// <summary>
    /// Only the two constructors; AppCompat's SearchView has a query field and listeners.
    /// </summary>
    public class SearchView : LinearLayout
    {
        public SearchView(Context context) : this(context, null)
        {
        }

        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
