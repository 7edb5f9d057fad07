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
    [Register("androidx/appcompat/widget/Toolbar", DoNotGenerateAcw = true)]
    public class Toolbar : ViewGroup
    {
        Java.Lang.ICharSequence title;
        View.IOnClickListener navigationListener;
        IOnMenuItemClickListener menuItemListener;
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

        public void SetNavigationOnClickListener(View.IOnClickListener listener) => navigationListener = listener;

        public event EventHandler<NavigationClickEventArgs> NavigationClick
        {
            add
            {
                if (!(navigationListener is NavigationDispatcher dispatcher))
                {
                    dispatcher = new NavigationDispatcher(this);
                    navigationListener = dispatcher;
                }
                dispatcher.Handlers += value;
            }
            remove
            {
                if (navigationListener is NavigationDispatcher dispatcher)
                    dispatcher.Handlers -= value;
            }
        }

        /// <summary>A tap on the navigation (Up) button: true when a listener took it (stand-in only).</summary>
        public bool PerformNavigationClick()
        {
            if (navigationListener == null)
                return false;
            navigationListener.OnClick(this);
            return true;
        }

        /// <summary>True when a navigation listener is set (stand-in only).</summary>
        public bool HasNavigationListener => navigationListener != null;

        public IMenu Menu => menu ?? (menu = new HostMenu(Context));

        public void InflateMenu(int resId) => new MenuInflater(Context).Inflate(resId, Menu);

        public void SetOnMenuItemClickListener(IOnMenuItemClickListener listener) => menuItemListener = listener;

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick
        {
            add
            {
                if (!(menuItemListener is MenuItemDispatcher dispatcher))
                {
                    dispatcher = new MenuItemDispatcher(this);
                    menuItemListener = dispatcher;
                }
                dispatcher.Handlers += value;
            }
            remove
            {
                if (menuItemListener is MenuItemDispatcher dispatcher)
                    dispatcher.Handlers -= value;
            }
        }

        /// <summary>A tap on an item of the toolbar's own menu (stand-in only).</summary>
        public bool PerformMenuItemClick(int itemId)
        {
            var item = menu?.FindItem(itemId);
            return item != null && menuItemListener != null && menuItemListener.OnMenuItemClick(item);
        }

        [Register("androidx/appcompat/widget/Toolbar$OnMenuItemClickListener", "", "AndroidX.AppCompat.Widget.Toolbar/IOnMenuItemClickListenerInvoker")]
        public interface IOnMenuItemClickListener : IJavaObject
        {
            bool OnMenuItemClick(IMenuItem item);
        }

        public class NavigationClickEventArgs : EventArgs
        {
            public NavigationClickEventArgs(View v)
            {
                View = v;
            }

            public View View { get; }
        }

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(bool handled, IMenuItem item)
            {
                Handled = handled;
                Item = item;
            }

            public bool Handled { get; set; }
            public IMenuItem Item { get; }
        }

        [Register("mono/androidx/appcompat/widget/Toolbar_NavigationOnClickListener")]
        sealed class NavigationDispatcher : Java.Lang.Object, View.IOnClickListener
        {
            readonly Toolbar sender;
            public EventHandler<NavigationClickEventArgs> Handlers;

            public NavigationDispatcher(Toolbar sender)
            {
                this.sender = sender;
            }

            public void OnClick(View v) => Handlers?.Invoke(sender, new NavigationClickEventArgs(v));
        }

        [Register("mono/androidx/appcompat/widget/Toolbar_OnMenuItemClickListenerImplementor")]
        sealed class MenuItemDispatcher : Java.Lang.Object, IOnMenuItemClickListener
        {
            readonly Toolbar sender;
            public EventHandler<MenuItemClickEventArgs> Handlers;

            public MenuItemDispatcher(Toolbar sender)
            {
                this.sender = sender;
            }

            public bool OnMenuItemClick(IMenuItem item)
            {
                var args = new MenuItemClickEventArgs(true, item);
                Handlers?.Invoke(sender, args);
                return args.Handled;
            }
        }

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
            new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        [Register("androidx/appcompat/widget/Toolbar$LayoutParams", DoNotGenerateAcw = true)]
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
            }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
            }

            public GravityFlags Gravity { get; set; }
        }
    }

    [Register("androidx/appcompat/widget/AppCompatTextView", DoNotGenerateAcw = true)]
    public class AppCompatTextView : TextView
    {
        public AppCompatTextView(Context context) : this(context, null)
        {
        }

        public AppCompatTextView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public AppCompatTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
        }

        protected AppCompatTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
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

    [Register("androidx/appcompat/widget/AppCompatEditText", DoNotGenerateAcw = true)]
    public class AppCompatEditText : EditText
    {
        public AppCompatEditText(Context context) : this(context, null)
        {
        }

        public AppCompatEditText(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public AppCompatEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
        }

        protected AppCompatEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("androidx/appcompat/widget/AppCompatImageView", DoNotGenerateAcw = true)]
    public class AppCompatImageView : ImageView
    {
        public AppCompatImageView(Context context) : this(context, null)
        {
        }

        public AppCompatImageView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public AppCompatImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
        }

        protected AppCompatImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("androidx/appcompat/widget/AppCompatImageButton", DoNotGenerateAcw = true)]
    public class AppCompatImageButton : ImageButton
    {
        public AppCompatImageButton(Context context) : this(context, null)
        {
        }

        public AppCompatImageButton(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public AppCompatImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
        }

        protected AppCompatImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("androidx/appcompat/widget/AppCompatCheckBox", DoNotGenerateAcw = true)]
    public class AppCompatCheckBox : CheckBox
    {
        public AppCompatCheckBox(Context context) : this(context, null)
        {
        }

        public AppCompatCheckBox(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public AppCompatCheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
        }

        protected AppCompatCheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("androidx/appcompat/widget/SwitchCompat", DoNotGenerateAcw = true)]
    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context) : this(context, null)
        {
        }

        public SwitchCompat(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public SwitchCompat(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
        }

        protected SwitchCompat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Android.Content.Res.ColorStateList ThumbTintList { get; set; }

        public Android.Content.Res.ColorStateList TrackTintList { get; set; }
    }

    [Register("androidx/appcompat/widget/LinearLayoutCompat", DoNotGenerateAcw = true)]
    public class LinearLayoutCompat : LinearLayout
    {
        public LinearLayoutCompat(Context context) : this(context, null)
        {
        }

        public LinearLayoutCompat(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public LinearLayoutCompat(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
        }

        protected LinearLayoutCompat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class SearchView : LinearLayoutCompat
    {
        public SearchView(Context context) : this(context, null)
        {
        }

        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
