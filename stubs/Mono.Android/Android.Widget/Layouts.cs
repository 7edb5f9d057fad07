// Stand-in of android.widget layouts (host stand-in, plain).
// LinearLayout, FrameLayout, RelativeLayout, ScrollView, HorizontalScrollView, Space: children and
// their layout parameters; no measuring.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    [Flags]
    public enum ShowDividers
    {
        None = 0,
        Beginning = 1,
        Middle = 2,
        End = 4,
    }

    [Register("android/widget/LinearLayout", DoNotGenerateAcw = true)]
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : this(context, null)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            // Only the orientation attribute is read from XML in this stub, unlike Android, which
            // also reads gravity, weightSum, baselineAligned and divider settings.
            if (attrs is XmlAttributeSet xml && xml.Android("orientation") == "vertical")
                Orientation = Orientation.Vertical;
        }

        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Orientation Orientation { get; set; }

        public GravityFlags Gravity { get; set; }

        public void SetGravity(GravityFlags gravity) => Gravity = gravity;

        public float WeightSum { get; set; } = -1f;

        public ShowDividers ShowDividers { get; set; }

        public Drawable DividerDrawable { get; private set; }

        public void SetDividerDrawable(Drawable divider) => DividerDrawable = divider;

        public int DividerPadding { get; set; }

        public bool BaselineAligned { get; set; } = true;

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
            Orientation == Orientation.Horizontal
                ? new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
                : new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        [Register("android/widget/LinearLayout$LayoutParams", DoNotGenerateAcw = true)]
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(ViewGroup.LayoutParams p) : base(p)
            {
                if (p is LayoutParams linear)
                {
                    Weight = linear.Weight;
                    Gravity = linear.Gravity;
                }
            }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                // Only layout_weight is read here, unlike Android, which also reads
                // layout_gravity.
                Weight = attrs?.GetAttributeFloatValue(XmlAttributeSet.AndroidNamespace, "layout_weight", 0f) ?? 0f;
            }

            public float Weight { get; set; }

            public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
        }
    }

    [Register("android/widget/FrameLayout", DoNotGenerateAcw = true)]
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : this(context, null)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Drawable Foreground { get; set; }

        public bool MeasureAllChildren { get; set; }

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
            new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        [Register("android/widget/FrameLayout$LayoutParams", DoNotGenerateAcw = true)]
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(ViewGroup.LayoutParams p) : base(p)
            {
                if (p is LayoutParams frame)
                    Gravity = frame.Gravity;
            }

            /// <summary>
            /// The layout_gravity attribute is not read in this stub, unlike Android, where it sets
            /// Gravity.
            /// </summary>
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
            }

            public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
        }
    }

    /// <summary>
    /// This stub defines no RelativeLayout.LayoutParams and no placement rules, unlike Android,
    /// where children take RelativeLayout.LayoutParams with rules such as addRule.
    /// </summary>
    [Register("android/widget/RelativeLayout", DoNotGenerateAcw = true)]
    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : this(context, null)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
        }

        public GravityFlags Gravity { get; set; }

        public void SetGravity(GravityFlags gravity) => Gravity = gravity;
    }

    [Register("android/widget/ScrollView", DoNotGenerateAcw = true)]
    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : this(context, null)
        {
        }

        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int ScrollX { get; private set; }
        public int ScrollY { get; private set; }
        public bool FillViewport { get; set; }

        /// <summary>
        /// The position is stored as given in this stub, unlike Android, which clamps it to the
        /// child's scrollable range.
        /// </summary>
        public void ScrollTo(int x, int y)
        {
            ScrollX = x;
            ScrollY = y;
        }

        /// <summary>
        /// This stub jumps at once, unlike Android, which animates the scroll.
        /// </summary>
        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);

        /// <summary>
        /// Nothing moves in this stub and the result is always true, unlike Android, which scrolls
        /// to the top or bottom.
        /// </summary>
        public bool FullScroll(FocusSearchDirection direction) => true;
    }

    public enum FocusSearchDirection
    {
        Backward = 1,
        Forward = 2,
        Left = 17,
        Up = 33,
        Right = 66,
        Down = 130,
    }

    [Register("android/widget/HorizontalScrollView", DoNotGenerateAcw = true)]
    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : this(context, null)
        {
        }

        public HorizontalScrollView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
        }

        protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Does nothing in this stub, unlike Android, which scrolls to the position.
        /// </summary>
        public void SmoothScrollTo(int x, int y)
        {
        }
    }

    [Register("android/widget/Space", DoNotGenerateAcw = true)]
    public sealed class Space : View
    {
        public Space(Context context) : this(context, null)
        {
        }

        public Space(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public Space(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
        }
    }
}
