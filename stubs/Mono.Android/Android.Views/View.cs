// Stand-in of android.view.View (host stand-in, plain): a view's state (id, visibility, enabled,
// tag, text of subclasses...), its parent, its click listener, the views found by id. No drawing,
// no measuring: sizes are what the code sets.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    [Register("android/view/ViewParent", "", "Android.Views.IViewParentInvoker")]
    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }
        void RequestLayout();
    }

    [Register("android/view/View", DoNotGenerateAcw = true)]
    public partial class View : Java.Lang.Object
    {
        public const int NoId = -1;

        /// <summary>
        /// New ids count up from this field and never wrap back to 1 past 0x00FFFFFF, unlike
        /// Android, which wraps.
        /// </summary>
        static int nextGeneratedId = 1;

        /// <summary>A new id that no resource uses (1 .. 0x00FFFFFF).</summary>
        public static int GenerateViewId() => System.Threading.Interlocked.Increment(ref nextGeneratedId) - 1;

        IOnClickListener clickListener;
        IOnLongClickListener longClickListener;
        IOnFocusChangeListener focusChangeListener;
        Dictionary<int, Java.Lang.Object> keyedTags;
        ViewStates visibility = ViewStates.Visible;
        bool enabled = true;

        public View(Context context) : this(context, null)
        {
        }

        public View(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
            Context = context;
            if (attrs is XmlAttributeSet xml)
                ApplyViewAttributes(xml);
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        void ApplyViewAttributes(XmlAttributeSet attrs)
        {
            var id = attrs.Android("id");
            if (id != null)
                Id = ResourceLookup.ResolveReference(id);
            switch (attrs.Android("visibility"))
            {
                case "gone": visibility = ViewStates.Gone; break;
                case "invisible": visibility = ViewStates.Invisible; break;
                case "visible": visibility = ViewStates.Visible; break;
            }
            var enabledValue = attrs.Android("enabled");
            if (enabledValue != null)
                enabled = enabledValue != "false";
            var description = attrs.Text("contentDescription");
            if (description != null)
                ContentDescription = description;
            var tag = attrs.Text("tag");
            if (tag != null)
                Tag = new Java.Lang.String(tag);
            var clickable = attrs.Android("clickable");
            if (clickable != null)
                Clickable = clickable == "true";
            var focusable = attrs.Android("focusable");
            if (focusable != null)
                Focusable = focusable == "true";
            var background = attrs.Android("background");
            if (background != null)
                Background = DrawableFromAttribute(background);
            var padding = attrs.Android("padding");
            if (padding != null)
                PaddingLeft = PaddingTop = PaddingRight = PaddingBottom = Dimension(padding);
            PaddingLeft = Dimension(attrs.Android("paddingLeft") ?? attrs.Android("paddingStart"), PaddingLeft);
            PaddingRight = Dimension(attrs.Android("paddingRight") ?? attrs.Android("paddingEnd"), PaddingRight);
            PaddingTop = Dimension(attrs.Android("paddingTop"), PaddingTop);
            PaddingBottom = Dimension(attrs.Android("paddingBottom"), PaddingBottom);
            Attributes = attrs;
        }

        internal static int Dimension(string value, int otherwise = 0)
        {
            if (value == null)
                return otherwise;
            try
            {
                return (int)ResourceLookup.ParseDimension(value);
            }
            catch (Exception)
            {
                return otherwise;
            }
        }

        internal static Drawable DrawableFromAttribute(string value)
        {
            if (value.StartsWith("#"))
                return new ColorDrawable(new Color(ResourceLookup.ParseColor(value)));
            if (value.StartsWith("@color/") || value.StartsWith("@android:color/"))
            {
                try
                {
                    return new ColorDrawable(new Color(ResourceLookup.ParseColor(value)));
                }
                catch (Exception)
                {
                }
            }
            var id = ResourceLookup.ResolveReference(value);
            return id == 0 ? null : new ResourceDrawable(id);
        }

        /// <summary>The layout attributes this view was inflated with, or null (stand-in only).</summary>
        public XmlAttributeSet Attributes { get; private set; }

        public Context Context { get; }

        public virtual int Id { get; set; } = NoId;

        public virtual ViewStates Visibility
        {
            get => visibility;
            set
            {
                if (visibility == value)
                    return;
                visibility = value;
                OnVisibilityChanged(this, value);
            }
        }

        protected virtual void OnVisibilityChanged(View changedView, ViewStates visibility)
        {
        }

        public virtual bool Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        /// <summary>True when this view and every ancestor are visible.</summary>
        public bool IsShown
        {
            // A visible chain that ends in a view with no parent gives true here, unlike Android,
            // which gives false for a view not attached to a window.
            get
            {
                for (var view = this; view != null; view = view.Parent as View)
                    if (view.Visibility != ViewStates.Visible)
                        return false;
                return true;
            }
        }

        public bool Clickable { get; set; }
        public bool LongClickable { get; set; }
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public bool Selected { get; set; }
        public bool Activated { get; set; }
        public bool SoundEffectsEnabled { get; set; } = true;
        public bool HapticFeedbackEnabled { get; set; } = true;
        public ImportantForAccessibility ImportantForAccessibility { get; set; }
        public float Alpha { get; set; } = 1f;
        public float Elevation { get; set; }
        public float TranslationX { get; set; }
        public float TranslationY { get; set; }
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;
        public float Rotation { get; set; }
        public int MinimumHeight { get; set; }
        public int MinimumWidth { get; set; }

        public string ContentDescription
        {
            get => ContentDescriptionFormatted?.ToString();
            set => ContentDescriptionFormatted = value == null ? null : new Java.Lang.String(value);
        }

        public Java.Lang.ICharSequence ContentDescriptionFormatted { get; set; }

        public Java.Lang.Object Tag { get; set; }

        public Java.Lang.Object GetTag(int key) => keyedTags != null && keyedTags.TryGetValue(key, out var value) ? value : null;

        public void SetTag(int key, Java.Lang.Object tag)
        {
            // Any int key is accepted here, unlike Android, which throws IllegalArgumentException
            // for a key that is not an application resource id.
            keyedTags = keyedTags ?? new Dictionary<int, Java.Lang.Object>();
            keyedTags[key] = tag;
        }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        /// <summary>The parent set by the ViewGroup that holds this view.</summary>
        public IViewParent Parent { get; internal set; }

        public View RootView
        {
            get
            {
                var view = this;
                while (view.Parent is View parent)
                    view = parent;
                return view;
            }
        }

        public Android.Content.Res.Resources Resources => Context?.Resources;

        public Drawable Background { get; set; }

        /// <summary>The background colour last set (stand-in only).</summary>
        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        public void SetBackgroundResource(int resid) => Background = resid == 0 ? null : new ResourceDrawable(resid);

        public void SetBackgroundDrawable(Drawable background) => Background = background;


        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        /// <summary>
        /// Start and end always map to left and right here, whatever the layout direction, unlike
        /// Android, which swaps them in right-to-left layouts.
        /// </summary>
        public int PaddingStart => PaddingLeft;
        public int PaddingEnd => PaddingRight;

        public virtual void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public virtual void SetPaddingRelative(int start, int top, int end, int bottom) => SetPadding(start, top, end, bottom);

        // Sizes: no layout pass runs; a view's size is what its layout parameters say, when they
        // give pixels.
        public int Width => LayoutParameters != null && LayoutParameters.Width > 0 ? LayoutParameters.Width : 0;
        public int Height => LayoutParameters != null && LayoutParameters.Height > 0 ? LayoutParameters.Height : 0;
        public int MeasuredWidth => Width;
        public int MeasuredHeight => Height;
        /// <summary>
        /// Always 0 here, unlike Android, where Left and Top are the position within the parent
        /// after layout.
        /// </summary>
        public int Left => 0;
        public int Top => 0;
        public int Right => Width;
        public int Bottom => Height;

        /// <summary>
        /// The body is empty here, unlike Android, which runs OnMeasure and stores measured sizes;
        /// MeasuredWidth and MeasuredHeight come from the layout parameters instead.
        /// </summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
        }

        /// <summary>
        /// Empty here, unlike Android, which schedules a new layout pass up the parent chain.
        /// </summary>
        public virtual void RequestLayout()
        {
        }

        /// <summary>
        /// Empty here, unlike Android, which schedules a redraw.
        /// </summary>
        public void Invalidate()
        {
        }

        /// <summary>
        /// Focus moves and true comes back even for a view that is not focusable or not visible,
        /// unlike Android, which returns false and leaves focus alone then.
        /// </summary>
        public virtual bool RequestFocus()
        {
            var root = RootView;
            FocusedViewOf(root)?.SetFocused(false);
            SetFocused(true);
            return true;
        }

        public void ClearFocus() => SetFocused(false);

        static View FocusedViewOf(View root)
        {
            if (root.IsFocused)
                return root;
            if (root is ViewGroup group)
                for (var i = 0; i < group.ChildCount; i++)
                {
                    var found = FocusedViewOf(group.GetChildAt(i));
                    if (found != null)
                        return found;
                }
            return null;
        }

        void SetFocused(bool focused)
        {
            if (IsFocused == focused)
                return;
            IsFocused = focused;
            focusChangeListener?.OnFocusChange(this, focused);
        }

        public bool IsFocused { get; private set; }

        /// <summary>
        /// Only this view's own focus counts here, unlike Android, where HasFocus is also true when
        /// a descendant holds focus.
        /// </summary>
        public bool HasFocus => IsFocused;

        // ---------------------------------------------------------------- views by id

        public View FindViewById(int id) => id == NoId ? null : FindViewTraversal(id);

        public T FindViewById<T>(int id) where T : View
        {
            var view = FindViewById(id);
            if (view == null)
                return null;
            return view as T ?? throw new InvalidCastException($"Unable to convert instance of type '{view.GetType().FullName}' to type '{typeof(T).FullName}'.");
        }

        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

        public View FindViewWithTag(Java.Lang.Object tag) => FindViewWithTagTraversal(tag);

        /// <summary>
        /// Tags that differ as objects still match when their ToString texts are equal, unlike
        /// Android, which compares them with equals.
        /// </summary>
        internal virtual View FindViewWithTagTraversal(Java.Lang.Object tag) =>
            tag != null && (ReferenceEquals(Tag, tag) || (Tag != null && Tag.ToString() == tag.ToString())) ? this : null;

        // ---------------------------------------------------------------- clicks

        public void SetOnClickListener(IOnClickListener l)
        {
            if (l != null && !Clickable)
                Clickable = true;
            clickListener = l;
        }

        public event EventHandler Click
        {
            add
            {
                if (!(clickListener is ClickEventDispatcher dispatcher))
                {
                    dispatcher = new ClickEventDispatcher(this);
                    SetOnClickListener(dispatcher);
                }
                dispatcher.Handlers += value;
            }
            remove
            {
                if (clickListener is ClickEventDispatcher dispatcher)
                    dispatcher.Handlers -= value;
            }
        }

        /// <summary>Calls the click listener (or the Click handlers); false when there is none.</summary>
        public virtual bool PerformClick()
        {
            var listener = clickListener;
            if (listener == null)
                return false;
            listener.OnClick(this);
            return true;
        }

        public bool CallOnClick() => PerformClick();

        /// <summary>True when a click listener or Click handler is set (stand-in only).</summary>
        public bool HasOnClickListeners => clickListener != null;

        public void SetOnLongClickListener(IOnLongClickListener l)
        {
            if (l != null)
                LongClickable = true;
            longClickListener = l;
        }

        public event EventHandler<LongClickEventArgs> LongClick
        {
            add
            {
                if (!(longClickListener is LongClickEventDispatcher dispatcher))
                {
                    dispatcher = new LongClickEventDispatcher(this);
                    SetOnLongClickListener(dispatcher);
                }
                dispatcher.Handlers += value;
            }
            remove
            {
                if (longClickListener is LongClickEventDispatcher dispatcher)
                    dispatcher.Handlers -= value;
            }
        }

        public bool PerformLongClick() => longClickListener?.OnLongClick(this) ?? false;

        public void SetOnFocusChangeListener(IOnFocusChangeListener l) => focusChangeListener = l;

        public IOnFocusChangeListener OnFocusChangeListener
        {
            get => focusChangeListener;
            set => focusChangeListener = value;
        }

        public event EventHandler<FocusChangeEventArgs> FocusChange
        {
            add
            {
                if (!(focusChangeListener is FocusChangeEventDispatcher dispatcher))
                {
                    dispatcher = new FocusChangeEventDispatcher(this);
                    focusChangeListener = dispatcher;
                }
                dispatcher.Handlers += value;
            }
            remove
            {
                if (focusChangeListener is FocusChangeEventDispatcher dispatcher)
                    dispatcher.Handlers -= value;
            }
        }

        // ---------------------------------------------------------------- main thread

        /// <summary>Runs the action on the main thread's queue (the host's).</summary>
        public bool Post(Action action) => new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(action);

        public bool Post(Java.Lang.IRunnable action) => new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(action);

        public bool PostDelayed(Action action, long delayMillis) => new Android.OS.Handler(Android.OS.Looper.MainLooper).PostDelayed(action, delayMillis);

        public bool PostDelayed(Java.Lang.IRunnable action, long delayMillis) => new Android.OS.Handler(Android.OS.Looper.MainLooper).PostDelayed(action, delayMillis);

        // ---------------------------------------------------------------- inflation

        /// <summary>Inflates a layout with the context's inflater; attaches it to root when root
        /// is given and returns root then, else the new view.</summary>
        public static View Inflate(Context context, int resource, ViewGroup root) =>
            LayoutInflater.From(context).Inflate(resource, root, root != null);

        /// <summary>Called when inflation of this view's XML children is done.</summary>
        protected internal virtual void OnFinishInflate()
        {
        }

        /// <summary>
        /// Gives only the type name and, when the id has a resource name, "#" and that name, unlike
        /// Android, which also prints a hash code, state flags and bounds.
        /// </summary>
        public override string ToString()
        {
            var name = ResourceLookup.NameOfId(Id);
            return GetType().Name + (name == null ? "" : "#" + name);
        }

        // ---------------------------------------------------------------- listeners

        [Register("android/view/View$OnClickListener", "", "Android.Views.View/IOnClickListenerInvoker")]
        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        [Register("android/view/View$OnLongClickListener", "", "Android.Views.View/IOnLongClickListenerInvoker")]
        public interface IOnLongClickListener : IJavaObject
        {
            bool OnLongClick(View v);
        }

        [Register("android/view/View$OnFocusChangeListener", "", "Android.Views.View/IOnFocusChangeListenerInvoker")]
        public interface IOnFocusChangeListener : IJavaObject
        {
            void OnFocusChange(View v, bool hasFocus);
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus)
            {
                HasFocus = hasFocus;
            }

            public bool HasFocus { get; }
        }

        [Register("mono/android/view/View_OnClickListenerImplementor")]
        sealed class ClickEventDispatcher : Java.Lang.Object, IOnClickListener
        {
            readonly View sender;

            public ClickEventDispatcher(View sender)
            {
                this.sender = sender;
            }

            public EventHandler Handlers;

            public void OnClick(View v) => Handlers?.Invoke(sender, EventArgs.Empty);
        }

        [Register("mono/android/view/View_OnLongClickListenerImplementor")]
        sealed class LongClickEventDispatcher : Java.Lang.Object, IOnLongClickListener
        {
            readonly View sender;

            public LongClickEventDispatcher(View sender)
            {
                this.sender = sender;
            }

            public EventHandler<LongClickEventArgs> Handlers;

            public bool OnLongClick(View v)
            {
                var args = new LongClickEventArgs(true);
                Handlers?.Invoke(sender, args);
                return args.Handled;
            }
        }

        [Register("mono/android/view/View_OnFocusChangeListenerImplementor")]
        sealed class FocusChangeEventDispatcher : Java.Lang.Object, IOnFocusChangeListener
        {
            readonly View sender;

            public FocusChangeEventDispatcher(View sender)
            {
                this.sender = sender;
            }

            public EventHandler<FocusChangeEventArgs> Handlers;

            public void OnFocusChange(View v, bool hasFocus) => Handlers?.Invoke(sender, new FocusChangeEventArgs(hasFocus));
        }
    }

    public enum ImportantForAccessibility
    {
        Auto = 0,
        Yes = 1,
        No = 2,
        NoHideDescendants = 4,
    }
}

namespace Android.Views
{
    public partial class View
    {
        Android.Views.Animations.Animation animation;

        public Android.Views.Animations.Animation Animation => animation;

        public void StartAnimation(Android.Views.Animations.Animation animation)
        {
            this.animation = animation;
            animation?.Run();
        }

        public void ClearAnimation() => animation = null;

        ViewPropertyAnimator animator;

        /// <summary>The view's property animator: its values are set when the host idles.</summary>
        public ViewPropertyAnimator Animate() => animator ?? (animator = new ViewPropertyAnimator(this));
    }

    [Register("android/view/ViewPropertyAnimator", DoNotGenerateAcw = true)]
    public sealed class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View view;
        readonly System.Collections.Generic.List<Action<View>> changes = new System.Collections.Generic.List<Action<View>>();
        Action endAction;
        Action startAction;
        bool scheduled;

        internal ViewPropertyAnimator(View view)
        {
            this.view = view;
        }

        ViewPropertyAnimator Change(Action<View> change)
        {
            changes.Add(change);
            Schedule();
            return this;
        }

        public ViewPropertyAnimator Alpha(float value) => Change(v => v.Alpha = value);
        public ViewPropertyAnimator TranslationX(float value) => Change(v => v.TranslationX = value);
        public ViewPropertyAnimator TranslationY(float value) => Change(v => v.TranslationY = value);
        public ViewPropertyAnimator TranslationYBy(float value) => Change(v => v.TranslationY += value);
        public ViewPropertyAnimator ScaleX(float value) => Change(v => v.ScaleX = value);
        public ViewPropertyAnimator ScaleY(float value) => Change(v => v.ScaleY = value);
        public ViewPropertyAnimator Rotation(float value) => Change(v => v.Rotation = value);

        /// <summary>
        /// Duration, start delay, interpolator and listener are ignored here, unlike Android, which
        /// animates over time and calls the listener; the queued values are all set at once in a
        /// single main-thread post.
        /// </summary>
        public ViewPropertyAnimator SetDuration(long duration) => this;
        public ViewPropertyAnimator SetStartDelay(long delay) => this;
        public ViewPropertyAnimator SetInterpolator(Android.Animation.ITimeInterpolator interpolator) => this;
        public ViewPropertyAnimator SetListener(Android.Animation.Animator.IAnimatorListener listener) => this;

        public ViewPropertyAnimator WithEndAction(Action action)
        {
            endAction += action;
            Schedule();
            return this;
        }

        public ViewPropertyAnimator WithEndAction(Java.Lang.IRunnable runnable) => WithEndAction(runnable.Run);

        public ViewPropertyAnimator WithStartAction(Action action)
        {
            startAction += action;
            Schedule();
            return this;
        }

        public void Start() => Schedule();

        public void Cancel()
        {
            changes.Clear();
            endAction = null;
            startAction = null;
        }

        void Schedule()
        {
            if (scheduled)
                return;
            scheduled = true;
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(Run);
        }

        void Run()
        {
            scheduled = false;
            var start = startAction;
            var end = endAction;
            var pending = changes.ToArray();
            startAction = null;
            endAction = null;
            changes.Clear();
            start?.Invoke();
            foreach (var change in pending)
                change(view);
            end?.Invoke();
        }
    }
}
