// Stand-in of android.view.ViewGroup (host stand-in, plain): children in order, layout parameters.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    [Register("android/view/ViewGroup", DoNotGenerateAcw = true)]
    public abstract partial class ViewGroup : View, IViewParent, IViewManager
    {
        readonly List<View> children = new List<View>();

        protected ViewGroup(Context context) : this(context, null)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int ChildCount => children.Count;

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public int IndexOfChild(View child) => children.IndexOf(child);

        /// <summary>The children in order (stand-in only).</summary>
        public IReadOnlyList<View> Children => children;

        IViewParent IViewParent.Parent => Parent;

        public virtual void AddView(View child) => AddView(child, -1);

        public virtual void AddView(View child, int index)
        {
            if (child == null)
                throw new ArgumentException("Cannot add a null child view to a ViewGroup");
            AddView(child, index, child.LayoutParameters ?? GenerateDefaultLayoutParams());
        }

        public virtual void AddView(View child, int width, int height)
        {
            var parameters = GenerateDefaultLayoutParams();
            parameters.Width = width;
            parameters.Height = height;
            AddView(child, -1, parameters);
        }

        public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child == null)
                throw new ArgumentException("Cannot add a null child view to a ViewGroup");
            if (child.Parent != null)
                throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            if (@params != null && !CheckLayoutParams(@params))
                @params = GenerateLayoutParams(@params);
            child.LayoutParameters = @params;
            // An index past the end appends the child here, where Android throws
            // IndexOutOfBoundsException; a negative index appends in both.
            if (index < 0 || index > children.Count)
                index = children.Count;
            children.Insert(index, child);
            child.Parent = this;
            OnViewAdded(child);
        }

        public virtual void RemoveView(View view)
        {
            var index = children.IndexOf(view);
            if (index >= 0)
                RemoveViewAt(index);
        }

        public virtual void RemoveViewAt(int index)
        {
            var child = children[index];
            children.RemoveAt(index);
            child.Parent = null;
            OnViewRemoved(child);
        }

        public virtual void RemoveViews(int start, int count)
        {
            for (var i = 0; i < count; i++)
                RemoveViewAt(start);
        }

        public virtual void RemoveAllViews()
        {
            while (children.Count > 0)
                RemoveViewAt(children.Count - 1);
        }

        public void RemoveAllViewsInLayout() => RemoveAllViews();

        /// <summary>
        /// Sets the parameters with no checks, where Android throws IllegalArgumentException if
        /// they fail CheckLayoutParams or the view is not a child of this group.
        /// </summary>
        public void UpdateViewLayout(View view, LayoutParams @params) => view.LayoutParameters = @params;

        public virtual void OnViewAdded(View child)
        {
        }

        public virtual void OnViewRemoved(View child)
        {
        }

        public bool ClipChildren { get; set; } = true;
        public bool ClipToPadding { get; set; } = true;
        public DescendantFocusability DescendantFocusability { get; set; }

        protected virtual bool CheckLayoutParams(LayoutParams p) => p != null;

        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        /// <summary>
        /// Returns a new copy of the parameters, where Android's ViewGroup returns the same object
        /// it was given.
        /// </summary>
        protected virtual LayoutParams GenerateLayoutParams(LayoutParams p) => new LayoutParams(p);

        /// <summary>The layout parameters of a child inflated with these attributes
        /// (layout_width, layout_height, layout_margin*).</summary>
        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new MarginLayoutParams(Context, attrs);

        internal override View FindViewTraversal(int id)
        {
            if (Id == id)
                return this;
            foreach (var child in children)
            {
                var found = child.FindViewTraversal(id);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal override View FindViewWithTagTraversal(Java.Lang.Object tag)
        {
            var found = base.FindViewWithTagTraversal(tag);
            if (found != null)
                return found;
            foreach (var child in children)
            {
                found = child.FindViewWithTagTraversal(tag);
                if (found != null)
                    return found;
            }
            return null;
        }

        public override bool Enabled
        {
            get => base.Enabled;
            set => base.Enabled = value;
        }

        [Register("android/view/ViewGroup$LayoutParams", DoNotGenerateAcw = true)]
        public class LayoutParams : Java.Lang.Object
        {
            public const int FillParent = -1;
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public LayoutParams(LayoutParams source)
            {
                // A null source gives wrap_content here, where Android throws
                // NullPointerException.
                Width = source?.Width ?? WrapContent;
                Height = source?.Height ?? WrapContent;
            }

            public LayoutParams(Context c, IAttributeSet attrs)
            {
                Width = Size(attrs?.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "layout_width"));
                Height = Size(attrs?.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "layout_height"));
            }

            static int Size(string value)
            {
                switch (value)
                {
                    // A missing layout_width or layout_height becomes wrap_content here, where
                    // Android's inflation throws.
                    case null: return WrapContent;
                    case "match_parent":
                    case "fill_parent": return MatchParent;
                    case "wrap_content": return WrapContent;
                    default: return Dimension(value, WrapContent);
                }
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        [Register("android/view/ViewGroup$MarginLayoutParams", DoNotGenerateAcw = true)]
        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public MarginLayoutParams(LayoutParams source) : base(source)
            {
                if (source is MarginLayoutParams margins)
                    SetMargins(margins.LeftMargin, margins.TopMargin, margins.RightMargin, margins.BottomMargin);
            }

            public MarginLayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                if (attrs == null)
                    return;
                string A(string name) => attrs.GetAttributeValue(XmlAttributeSet.AndroidNamespace, name);
                var all = Dimension(A("layout_margin"));
                // A side's own attribute wins over layout_margin here, while in Android a set
                // layout_margin overrides every single-side attribute.
                LeftMargin = Dimension(A("layout_marginLeft") ?? A("layout_marginStart") ?? A("layout_marginHorizontal"), all);
                RightMargin = Dimension(A("layout_marginRight") ?? A("layout_marginEnd") ?? A("layout_marginHorizontal"), all);
                TopMargin = Dimension(A("layout_marginTop") ?? A("layout_marginVertical"), all);
                BottomMargin = Dimension(A("layout_marginBottom") ?? A("layout_marginVertical"), all);
            }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }

            public int MarginStart
            {
                // Start is always the left margin here, while Android keeps start and end apart
                // and maps them to right and left in a right-to-left layout.
                get => LeftMargin;
                set => LeftMargin = value;
            }

            public int MarginEnd
            {
                get => RightMargin;
                set => RightMargin = value;
            }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }

    public enum DescendantFocusability
    {
        BeforeDescendants = 131072,
        AfterDescendants = 262144,
        BlockDescendants = 393216,
    }

    [Register("android/view/ViewManager", "", "Android.Views.IViewManagerInvoker")]
    public interface IViewManager : IJavaObject
    {
        void AddView(View view, ViewGroup.LayoutParams @params);
        void RemoveView(View view);
        void UpdateViewLayout(View view, ViewGroup.LayoutParams @params);
    }
}
