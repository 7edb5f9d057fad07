// Stand-in of android.view Window, WindowManager, Display, SoftInput and flags (host stand-in, plain).
// A window's view tree and the settings the code makes on it.
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0,
        StateUnchanged = 1,
        StateHidden = 2,
        StateAlwaysHidden = 3,
        StateVisible = 4,
        StateAlwaysVisible = 5,
        AdjustUnspecified = 0,
        AdjustResize = 16,
        AdjustPan = 32,
        AdjustNothing = 48,
    }

    public enum WindowFeatures
    {
        OptionsPanel = 0,
        NoTitle = 1,
        Progress = 2,
        LeftIcon = 3,
        RightIcon = 4,
        IndeterminateProgress = 5,
        ContextMenu = 6,
        CustomTitle = 7,
        ActionBar = 8,
        ActionBarOverlay = 9,
        ActionModeOverlay = 10,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        DimBehind = 2,
        NotFocusable = 8,
        NotTouchable = 16,
        KeepScreenOn = 128,
        LayoutNoLimits = 512,
        Fullscreen = 1024,
        Secure = 8192,
        TranslucentStatus = 67108864,
        TranslucentNavigation = 134217728,
        DrawsSystemBarBackgrounds = int.MinValue,
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Center = 17,
        Top = 48,
        Bottom = 80,
        Start = 8388611,
        End = 8388613,
        FillHorizontal = 7,
        FillVertical = 112,
        Fill = 119,
    }

    /// <summary>A window: its view tree (DecorView holding the content frame,
    /// android.R.id.content) and the settings made on it.</summary>
    [Register("android/view/Window", DoNotGenerateAcw = true)]
    public class Window : Java.Lang.Object
    {
        /// <summary>android.R.id.content.</summary>
        public const int ContentId = Android.Resource.Id.Content;

        readonly Android.Widget.FrameLayout decor;
        readonly Android.Widget.FrameLayout content;

        public Window(Android.Content.Context context)
        {
            Context = context;
            decor = new Android.Widget.FrameLayout(context);
            content = new Android.Widget.FrameLayout(context) { Id = ContentId };
            decor.AddView(content, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        public Android.Content.Context Context { get; }

        /// <summary>The root of the window's views.</summary>
        public View DecorView => decor;

        /// <summary>The content frame (android.R.id.content) that SetContentView fills.</summary>
        public ViewGroup ContentParent => content;

        public LayoutInflater LayoutInflater => LayoutInflater.From(Context);

        /// <summary>Replaces the content with the layout inflated into the content frame.</summary>
        public void SetContentView(int layoutResID)
        {
            content.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, content, true);
        }

        public void SetContentView(View view) =>
            SetContentView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

        public void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            content.RemoveAllViews();
            if (view != null)
                content.AddView(view, @params);
        }

        public void AddContentView(View view, ViewGroup.LayoutParams @params) => content.AddView(view, @params);

        /// <summary>The focused view of the window, or null.</summary>
        public View CurrentFocus => FindFocused(decor);

        static View FindFocused(View view)
        {
            if (view.IsFocused)
                return view;
            if (view is ViewGroup group)
                for (var i = 0; i < group.ChildCount; i++)
                {
                    var found = FindFocused(group.GetChildAt(i));
                    if (found != null)
                        return found;
                }
            return null;
        }

        public Drawable BackgroundDrawable { get; private set; }
        public int LayoutWidth { get; private set; } = ViewGroup.LayoutParams.MatchParent;
        public int LayoutHeight { get; private set; } = ViewGroup.LayoutParams.MatchParent;
        public SoftInput SoftInputMode { get; private set; }
        public WindowManagerFlags Flags { get; private set; }
        public Color StatusBarColor { get; private set; }
        public Color NavigationBarColor { get; private set; }

        /// <summary>
        /// Always returns true and records nothing, while Android's window throws when a feature is
        /// requested after content has been added.
        /// </summary>
        public bool RequestFeature(WindowFeatures featureId) => true;

        public void SetBackgroundDrawable(Drawable drawable) => BackgroundDrawable = drawable;

        public void SetBackgroundDrawableResource(int resId) => BackgroundDrawable = new ResourceDrawable(resId);

        public void SetLayout(int width, int height)
        {
            LayoutWidth = width;
            LayoutHeight = height;
        }

        public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;

        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;

        public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Flags = (Flags & ~mask) | (flags & mask);

        public void SetStatusBarColor(Color color) => StatusBarColor = color;

        public void SetNavigationBarColor(Color color) => NavigationBarColor = color;

        public View FindViewById(int id) => decor.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => decor.FindViewById<T>(id);
    }

    [Register("android/view/WindowManager", "", "Android.Views.IWindowManagerInvoker")]
    public interface IWindowManager : IViewManager
    {
        Display DefaultDisplay { get; }
    }

    /// <summary>The host's screen: 1080 x 1920 pixels at density 1 (dp = px).</summary>
    [Register("android/view/Display", DoNotGenerateAcw = true)]
    public class Display : Java.Lang.Object
    {
        public const int WidthPixels = 1080;
        public const int HeightPixels = 1920;

        public int Width => WidthPixels;
        public int Height => HeightPixels;
        public int DisplayId => 0;
        public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;

        public void GetSize(Point outSize) => outSize.Set(WidthPixels, HeightPixels);

        public void GetRealSize(Point outSize) => GetSize(outSize);

        public void GetMetrics(DisplayMetrics outMetrics) => DisplayMetrics.Fill(outMetrics);

        public void GetRealMetrics(DisplayMetrics outMetrics) => GetMetrics(outMetrics);
    }

    public enum SurfaceOrientation
    {
        Rotation0 = 0,
        Rotation90 = 1,
        Rotation180 = 2,
        Rotation270 = 3,
    }

    /// <summary>A window manager over the host's one display (stand-in only).</summary>
    [Register("android/view/WindowManagerImpl", DoNotGenerateAcw = true)]
    public sealed class HostWindowManager : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();

        /// <summary>
        /// Only sets the view's parameters, while Android adds a new window and throws if the view
        /// was already added or the parameters are not WindowManager.LayoutParams.
        /// </summary>
        public void AddView(View view, ViewGroup.LayoutParams @params) => view.LayoutParameters = @params;

        /// <summary>
        /// Does nothing, while Android throws IllegalArgumentException for a view that is not
        /// attached to the window manager.
        /// </summary>
        public void RemoveView(View view)
        {
        }

        /// <summary>
        /// Only sets the view's parameters, while Android throws IllegalArgumentException unless
        /// they are WindowManager.LayoutParams.
        /// </summary>
        public void UpdateViewLayout(View view, ViewGroup.LayoutParams @params) => view.LayoutParameters = @params;
    }
}
