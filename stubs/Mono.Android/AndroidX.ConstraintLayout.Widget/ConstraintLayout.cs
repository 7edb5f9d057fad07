// Stand-in of androidx.constraintlayout.widget ConstraintLayout, ConstraintSet, Group (host stand-in, plain).
// Constraints are kept, not solved; a Group's visibility is given to the views it references.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ConstraintLayout.Widget
{
    [Register("androidx/constraintlayout/widget/ConstraintLayout", DoNotGenerateAcw = true)]
    public class ConstraintLayout : ViewGroup
    {
        public ConstraintLayout(Context context) : this(context, null)
        {
        }

        public ConstraintLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public ConstraintLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public ConstraintLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected ConstraintLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>The connections applied by ConstraintSet.ApplyTo (stand-in only).</summary>
        public IReadOnlyList<ConstraintSet.Connection> Constraints { get; internal set; } = new List<ConstraintSet.Connection>();

        protected internal override void OnFinishInflate()
        {
            base.OnFinishInflate();
            // Groups push their visibility to the views they reference when inflation ends and
            // whenever a helper is added; the real layout does this during its pre-layout update.
            UpdateGroups();
        }

        public override void OnViewAdded(View child)
        {
            base.OnViewAdded(child);
            if (child is ConstraintHelper)
                UpdateGroups();
        }

        internal void UpdateGroups()
        {
            for (var i = 0; i < ChildCount; i++)
                if (GetChildAt(i) is Group group)
                    group.ApplyVisibility();
        }

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
            new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        [Register("androidx/constraintlayout/widget/ConstraintLayout$LayoutParams", DoNotGenerateAcw = true)]
        public new class LayoutParams : MarginLayoutParams
        {
            public const int ParentId = 0;
            public const int Unset = -1;

            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
            }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
            }

            public int StartToStart { get; set; } = Unset;
            public int StartToEnd { get; set; } = Unset;
            public int EndToEnd { get; set; } = Unset;
            public int EndToStart { get; set; } = Unset;
            public int TopToTop { get; set; } = Unset;
            public int TopToBottom { get; set; } = Unset;
            public int BottomToBottom { get; set; } = Unset;
            public int BottomToTop { get; set; } = Unset;
            public float HorizontalBias { get; set; } = 0.5f;
            public float VerticalBias { get; set; } = 0.5f;
            public string DimensionRatio { get; set; }
        }
    }

    [Register("androidx/constraintlayout/widget/ConstraintSet", DoNotGenerateAcw = true)]
    public class ConstraintSet : Java.Lang.Object
    {
        public const int ParentId = 0;
        public const int Left = 1;
        public const int Right = 2;
        public const int Top = 3;
        public const int Bottom = 4;
        public const int Baseline = 5;
        public const int Start = 6;
        public const int End = 7;
        public const int MatchConstraint = 0;
        public const int WrapContent = -2;
        public const int Horizontal = 0;
        public const int Vertical = 1;

        readonly List<Connection> connections = new List<Connection>();
        readonly Dictionary<int, ViewStates> visibilities = new Dictionary<int, ViewStates>();

        public ConstraintSet()
        {
        }

        /// <summary>One connection: a side of a view to a side of another view (or the parent, 0).</summary>
        public sealed class Connection
        {
            public Connection(int startId, int startSide, int endId, int endSide, int margin)
            {
                StartId = startId;
                StartSide = startSide;
                EndId = endId;
                EndSide = endSide;
                Margin = margin;
            }

            public int StartId { get; }
            public int StartSide { get; }
            public int EndId { get; }
            public int EndSide { get; }
            public int Margin { get; }
        }

        public IReadOnlyList<Connection> Connections => connections;

        /// <summary>
        /// Connections come from the list the last ApplyTo stored, not from the children's
        /// LayoutParams, which the real ConstraintSet reads.
        /// </summary>
        public void Clone(ConstraintLayout constraintLayout)
        {
            connections.Clear();
            connections.AddRange(constraintLayout.Constraints);
            visibilities.Clear();
            for (var i = 0; i < constraintLayout.ChildCount; i++)
            {
                var child = constraintLayout.GetChildAt(i);
                if (child.Id != View.NoId)
                    visibilities[child.Id] = child.Visibility;
            }
        }

        public void Clone(ConstraintSet set)
        {
            connections.Clear();
            connections.AddRange(set.connections);
            visibilities.Clear();
            foreach (var pair in set.visibilities)
                visibilities[pair.Key] = pair.Value;
        }

        public void Connect(int startID, int startSide, int endID, int endSide, int margin)
        {
            connections.RemoveAll(c => c.StartId == startID && c.StartSide == startSide);
            connections.Add(new Connection(startID, startSide, endID, endSide, margin));
        }

        public void Connect(int startID, int startSide, int endID, int endSide) => Connect(startID, startSide, endID, endSide, 0);

        public void Clear(int viewId, int anchor) => connections.RemoveAll(c => c.StartId == viewId && c.StartSide == anchor);

        public void Clear(int viewId) => connections.RemoveAll(c => c.StartId == viewId);

        public void SetVisibility(int viewId, ViewStates visibility) => visibilities[viewId] = visibility;

        /// <summary>
        /// Only the stored list and visibilities change; no child's LayoutParams is touched and no
        /// layout is requested, unlike the real ApplyTo.
        /// </summary>
        public void ApplyTo(ConstraintLayout constraintLayout)
        {
            constraintLayout.Constraints = connections.ToList();
            foreach (var pair in visibilities)
            {
                var view = constraintLayout.FindViewById(pair.Key);
                if (view != null && view.Visibility != pair.Value)
                    view.Visibility = pair.Value;
            }
        }
    }

    [Register("androidx/constraintlayout/widget/ConstraintHelper", DoNotGenerateAcw = true)]
    public abstract class ConstraintHelper : View
    {
        readonly List<string> referencedNames = new List<string>();
        int[] referencedIds;

        protected ConstraintHelper(Context context) : this(context, null)
        {
        }

        protected ConstraintHelper(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        protected ConstraintHelper(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
            var ids = attrs?.GetAttributeValue(XmlAttributeSet.AppNamespace, "constraint_referenced_ids");
            if (ids != null)
                referencedNames.AddRange(ids.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0));
        }

        protected ConstraintHelper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int[] GetReferencedIds() => referencedIds ?? referencedNames.Select(ResourceLookup.IdOf).ToArray();

        public void SetReferencedIds(int[] ids) => referencedIds = ids?.ToArray();

        /// <summary>The referenced views within the parent layout.</summary>
        protected IEnumerable<View> ReferencedViews()
        {
            if (!(Parent is ViewGroup parent))
                yield break;
            foreach (var id in GetReferencedIds())
            {
                var view = parent.FindViewById(id);
                if (view != null)
                    yield return view;
            }
        }
    }

    [Register("androidx/constraintlayout/widget/Group", DoNotGenerateAcw = true)]
    public class Group : ConstraintHelper
    {
        public Group(Context context) : this(context, null)
        {
        }

        public Group(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public Group(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected Group(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Setting Visibility passes it to the referenced views at once, where the real Group waits
        /// for the next layout.
        /// </summary>
        public override ViewStates Visibility
        {
            get => base.Visibility;
            set
            {
                base.Visibility = value;
                ApplyVisibility();
            }
        }

        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                base.Enabled = value;
                foreach (var view in ReferencedViews())
                    view.Enabled = value;
            }
        }

        internal void ApplyVisibility()
        {
            foreach (var view in ReferencedViews())
                view.Visibility = base.Visibility;
        }
    }

    [Register("androidx/constraintlayout/widget/Guideline", DoNotGenerateAcw = true)]
    public class Guideline : View
    {
        public Guideline(Context context) : this(context, null)
        {
        }

        public Guideline(Context context, IAttributeSet attrs) : base(context, attrs, 0, 0)
        {
        }

        /// <summary>
        /// Only the value is stored; no LayoutParams change or relayout follows, unlike the real
        /// Guideline.
        /// </summary>
        public void SetGuidelinePercent(float ratio) => GuidelinePercent = ratio;

        public float GuidelinePercent { get; private set; }
    }

    /// <summary>
    /// No barrier direction or position is kept here, unlike the real Barrier.
    /// </summary>
    [Register("androidx/constraintlayout/widget/Barrier", DoNotGenerateAcw = true)]
    public class Barrier : ConstraintHelper
    {
        public Barrier(Context context) : this(context, null)
        {
        }

        public Barrier(Context context, IAttributeSet attrs) : base(context, attrs, 0)
        {
        }
    }
}
