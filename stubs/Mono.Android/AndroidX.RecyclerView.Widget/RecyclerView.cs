// Stand-in of androidx.recyclerview.widget.RecyclerView (host stand-in, plain): when its adapter
// is set or notified, it asks the adapter for every item (OnCreateViewHolder, OnBindViewHolder)
// and keeps the view holders' item views as its children, in adapter order. No scrolling or
// recycling pool: every item is laid out.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    [Register("androidx/recyclerview/widget/RecyclerView", DoNotGenerateAcw = true)]
    public partial class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;
        public const int Horizontal = 0;
        public const int Vertical = 1;
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;

        Adapter adapter;
        LayoutManager layoutManager;
        readonly List<ViewHolder> holders = new List<ViewHolder>();
        readonly List<ItemDecoration> decorations = new List<ItemDecoration>();
        readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();
        readonly Observer observer;
        readonly State state = new State();

        public RecyclerView(Context context) : this(context, null)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
            observer = new Observer(this);
            if (attrs is XmlAttributeSet xml)
            {
                var manager = xml.GetAttributeValue(XmlAttributeSet.AppNamespace, "layoutManager");
                if (manager != null && manager.EndsWith("LinearLayoutManager"))
                    layoutManager = new LinearLayoutManager(context, xml.Android("orientation") == "horizontal" ? Horizontal : Vertical, false);
                else if (manager != null && manager.EndsWith("GridLayoutManager"))
                    layoutManager = new GridLayoutManager(context, xml.GetAttributeIntValue(XmlAttributeSet.AppNamespace, "spanCount", 1));
                layoutManager?.Attach(this);
            }
        }

        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            observer = new Observer(this);
        }

        public bool HasFixedSize { get; set; }

        public void SetHasFixedSize(bool hasFixedSize) => HasFixedSize = hasFixedSize;

        public bool NestedScrollingEnabled { get; set; } = true;

        public int ScrollState { get; private set; }

        /// <summary>
        /// Returns null until SetItemAnimator is called. AndroidX starts each RecyclerView with a
        /// DefaultItemAnimator.
        /// </summary>
        public ItemAnimator GetItemAnimator() => itemAnimator;

        public void SetItemAnimator(ItemAnimator animator) => itemAnimator = animator;

        ItemAnimator itemAnimator;

        public virtual Adapter GetAdapter() => adapter;

        public virtual void SetAdapter(Adapter adapter)
        {
            if (this.adapter != null)
            {
                this.adapter.UnregisterAdapterDataObserver(observer);
                this.adapter.OnDetachedFromRecyclerView(this);
            }
            ClearHolders();
            this.adapter = adapter;
            if (adapter != null)
            {
                adapter.RegisterAdapterDataObserver(observer);
                adapter.OnAttachedToRecyclerView(this);
            }
            // Every item is created and bound here at once. AndroidX creates only the views its
            // layout pass needs.
            Rebuild();
            Post(LayoutPass);
        }

        /// <summary>A layout pass (the host runs one for the shown views each frame, and one follows
        /// setting an adapter): items the adapter came to hold without a notify are laid out then,
        /// as on a device.</summary>
        public void LayoutPass()
        {
            if (adapter != null && layoutManager != null && adapter.ItemCount != holders.Count)
                Rebuild();
        }

        /// <summary>
        /// removeAndRecycleExistingViews is ignored here. The old holders are always cleared, just
        /// as SetAdapter does.
        /// </summary>
        public void SwapAdapter(Adapter adapter, bool removeAndRecycleExistingViews) => SetAdapter(adapter);

        public virtual LayoutManager GetLayoutManager() => layoutManager;

        public virtual void SetLayoutManager(LayoutManager layout)
        {
            layoutManager?.Detach();
            layoutManager = layout;
            layout?.Attach(this);
            Rebuild();
        }

        public void AddItemDecoration(ItemDecoration decor) => AddItemDecoration(decor, -1);

        public void AddItemDecoration(ItemDecoration decor, int index)
        {
            if (index < 0)
                decorations.Add(decor);
            else
                decorations.Insert(index, decor);
            ApplyDecorations();
        }

        /// <summary>
        /// Offsets already given to holders are not recomputed here and change only at the next
        /// ApplyDecorations. AndroidX marks the insets dirty and requests a layout.
        /// </summary>
        public void RemoveItemDecoration(ItemDecoration decor) => decorations.Remove(decor);

        public void RemoveItemDecorationAt(int index) => decorations.RemoveAt(index);

        public int ItemDecorationCount => decorations.Count;

        public ItemDecoration GetItemDecorationAt(int index) => decorations[index];

        public void InvalidateItemDecorations() => ApplyDecorations();

        public void AddOnScrollListener(OnScrollListener listener) => scrollListeners.Add(listener);

        public void RemoveOnScrollListener(OnScrollListener listener) => scrollListeners.Remove(listener);

        public void ClearOnScrollListeners() => scrollListeners.Clear();

        /// <summary>
        /// No view moves here. The position is recorded and listeners get OnScrolled(0, 0) at once.
        /// SmoothScrollToPosition does the same, with no animation.
        /// </summary>
        public void ScrollToPosition(int position) => ScrolledTo(position);

        public void SmoothScrollToPosition(int position) => ScrolledTo(position);

        /// <summary>
        /// Only passes the requested x and y to the listeners. AndroidX scrolls the layout and
        /// reports the distance actually consumed, which is less at the list's ends.
        /// </summary>
        public void ScrollBy(int x, int y)
        {
            foreach (var listener in scrollListeners.ToList())
                listener.OnScrolled(this, x, y);
        }

        void ScrolledTo(int position)
        {
            FirstVisiblePosition = position;
            foreach (var listener in scrollListeners.ToList())
                listener.OnScrolled(this, 0, 0);
        }

        /// <summary>The position last scrolled to (stand-in only: every item is laid out).</summary>
        public int FirstVisiblePosition { get; private set; }

        // ---------------------------------------------------------------- holders

        /// <summary>The view holders of the items, in adapter order (stand-in only).</summary>
        public IReadOnlyList<ViewHolder> ViewHolders => holders;

        /// <summary>
        /// Walks up from the view to the child of this view and returns null for a view outside it.
        /// AndroidX's GetChildViewHolder throws for a view that is not a direct child.
        /// </summary>
        public ViewHolder GetChildViewHolder(View child)
        {
            for (var view = child; view != null; view = view.Parent as View)
                if (view.Parent == this)
                    return holders.FirstOrDefault(h => h.ItemView == view);
            return null;
        }

        public ViewHolder FindContainingViewHolder(View view) => GetChildViewHolder(view);

        public View FindContainingItemView(View view) => GetChildViewHolder(view)?.ItemView;

        public int GetChildAdapterPosition(View child) => GetChildViewHolder(child)?.AdapterPosition ?? NoPosition;

        public int GetChildLayoutPosition(View child) => GetChildViewHolder(child)?.LayoutPosition ?? NoPosition;

        public long GetChildItemId(View child) => GetChildViewHolder(child)?.ItemId ?? NoId;

        public ViewHolder FindViewHolderForAdapterPosition(int position) => holders.FirstOrDefault(h => h.AdapterPosition == position);

        public ViewHolder FindViewHolderForLayoutPosition(int position) => FindViewHolderForAdapterPosition(position);

        public ViewHolder FindViewHolderForItemId(long id) => holders.FirstOrDefault(h => h.ItemId == id);

        void ClearHolders()
        {
            foreach (var holder in holders.ToList())
            {
                adapter?.OnViewDetachedFromWindow(holder);
                RemoveView(holder.ItemView);
                adapter?.OnViewRecycled(holder);
                holder.Unbind();
            }
            holders.Clear();
            RemoveAllViews();
        }

        /// <summary>Makes every item again: OnCreateViewHolder and OnBindViewHolder for each
        /// position, item views added in order, then the decorations' offsets.</summary>
        void Rebuild()
        {
            ClearHolders();
            if (adapter == null || layoutManager == null)
                return;
            var count = adapter.ItemCount;
            state.ItemCount = count;
            for (var position = 0; position < count; position++)
            {
                var holder = adapter.CreateViewHolder(this, adapter.GetItemViewType(position));
                adapter.BindViewHolder(holder, position);
                holders.Add(holder);
                AddView(holder.ItemView, holder.ItemView.LayoutParameters ?? layoutManager.GenerateDefaultLayoutParams());
                adapter.OnViewAttachedToWindow(holder);
            }
            ApplyDecorations();
        }

        void ApplyDecorations()
        {
            if (decorations.Count == 0)
                return;
            foreach (var holder in holders.ToList())
            {
                // One Rect is shared by all decorations, so each sees, and may overwrite, the
                // values the previous one set. AndroidX zeroes a rect before each decoration and
                // adds their insets together.
                var outRect = new Rect();
                foreach (var decoration in decorations)
                    decoration.GetItemOffsets(outRect, holder.ItemView, this, state);
                holder.Offsets = outRect;
            }
        }

        void Rebind(int start, int count, Java.Lang.Object payload)
        {
            for (var position = start; position < start + count && position < holders.Count; position++)
            {
                var holder = holders[position];
                // A changed view type rebuilds every item. A change of the same type rebinds the
                // existing holder in place.
                if (holder.ItemViewType != adapter.GetItemViewType(position))
                {
                    Rebuild();
                    return;
                }
                var payloads = payload == null ? new List<Java.Lang.Object>() : new List<Java.Lang.Object> { payload };
                adapter.BindViewHolder(holder, position, payloads);
            }
        }

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
            layoutManager?.GenerateDefaultLayoutParams() ?? new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        [Register("mono/androidx/recyclerview/widget/RecyclerViewObserver")]
        sealed class Observer : AdapterDataObserver
        {
            readonly RecyclerView owner;

            public Observer(RecyclerView owner)
            {
                this.owner = owner;
            }

            public override void OnChanged() => owner.Rebuild();

            public override void OnItemRangeChanged(int positionStart, int itemCount) => owner.Rebind(positionStart, itemCount, null);

            public override void OnItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload) => owner.Rebind(positionStart, itemCount, payload);

            /// <summary>
            /// Insert, remove and move notifications rebuild every holder here, with no animation.
            /// AndroidX updates only the affected range.
            /// </summary>
            public override void OnItemRangeInserted(int positionStart, int itemCount) => owner.Rebuild();

            public override void OnItemRangeRemoved(int positionStart, int itemCount) => owner.Rebuild();

            public override void OnItemRangeMoved(int fromPosition, int toPosition, int itemCount) => owner.Rebuild();
        }

        // ---------------------------------------------------------------- nested types

        [Register("androidx/recyclerview/widget/RecyclerView$AdapterDataObserver", DoNotGenerateAcw = true)]
        public abstract class AdapterDataObserver : Java.Lang.Object
        {
            protected AdapterDataObserver()
            {
            }

            protected AdapterDataObserver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public virtual void OnChanged()
            {
            }

            public virtual void OnItemRangeChanged(int positionStart, int itemCount)
            {
            }

            public virtual void OnItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload) => OnItemRangeChanged(positionStart, itemCount);

            public virtual void OnItemRangeInserted(int positionStart, int itemCount)
            {
            }

            public virtual void OnItemRangeRemoved(int positionStart, int itemCount)
            {
            }

            public virtual void OnItemRangeMoved(int fromPosition, int toPosition, int itemCount)
            {
            }
        }

        [Register("androidx/recyclerview/widget/RecyclerView$Adapter", DoNotGenerateAcw = true)]
        public abstract class Adapter : Java.Lang.Object
        {
            readonly List<AdapterDataObserver> observers = new List<AdapterDataObserver>();

            protected Adapter()
            {
            }

            protected Adapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public abstract int ItemCount { get; }

            public bool HasStableIds { get; private set; }

            public virtual void SetHasStableIds(bool hasStableIds) => HasStableIds = hasStableIds;

            public virtual long GetItemId(int position) => NoId;

            public virtual int GetItemViewType(int position) => 0;

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual void OnBindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads) => OnBindViewHolder(holder, position);

            public ViewHolder CreateViewHolder(ViewGroup parent, int viewType)
            {
                var holder = OnCreateViewHolder(parent, viewType)
                    ?? throw new InvalidOperationException("OnCreateViewHolder returned null");
                holder.ItemViewType = viewType;
                return holder;
            }

            public void BindViewHolder(ViewHolder holder, int position) => BindViewHolder(holder, position, new List<Java.Lang.Object>());

            void BindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads)
            {
                holder.Bound(this, position, HasStableIds ? GetItemId(position) : NoId);
                OnBindViewHolder(holder, position, payloads);
            }

            internal void BindViewHolder(ViewHolder holder, int position, List<Java.Lang.Object> payloads) =>
                BindViewHolder(holder, position, (IList<Java.Lang.Object>)payloads);

            public virtual void OnViewRecycled(ViewHolder holder)
            {
            }

            public virtual bool OnFailedToRecycleView(ViewHolder holder) => false;

            public virtual void OnViewAttachedToWindow(Java.Lang.Object holder)
            {
            }

            public virtual void OnViewDetachedFromWindow(Java.Lang.Object holder)
            {
            }

            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView)
            {
            }

            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView)
            {
            }

            /// <summary>
            /// A duplicate registration is ignored here. AndroidX throws IllegalStateException for
            /// an observer that is already registered.
            /// </summary>
            public virtual void RegisterAdapterDataObserver(AdapterDataObserver observer)
            {
                if (!observers.Contains(observer))
                    observers.Add(observer);
            }

            /// <summary>
            /// Unregistering an observer that was never registered is ignored here. AndroidX throws
            /// IllegalStateException.
            /// </summary>
            public virtual void UnregisterAdapterDataObserver(AdapterDataObserver observer) => observers.Remove(observer);

            public bool HasObservers => observers.Count > 0;

            void Each(Action<AdapterDataObserver> action)
            {
                foreach (var observer in observers.ToList())
                    action(observer);
            }

            public void NotifyDataSetChanged() => Each(o => o.OnChanged());

            public void NotifyItemChanged(int position) => Each(o => o.OnItemRangeChanged(position, 1));

            public void NotifyItemChanged(int position, Java.Lang.Object payload) => Each(o => o.OnItemRangeChanged(position, 1, payload));

            public void NotifyItemRangeChanged(int positionStart, int itemCount) => Each(o => o.OnItemRangeChanged(positionStart, itemCount));

            public void NotifyItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload) => Each(o => o.OnItemRangeChanged(positionStart, itemCount, payload));

            public void NotifyItemInserted(int position) => Each(o => o.OnItemRangeInserted(position, 1));

            public void NotifyItemRangeInserted(int positionStart, int itemCount) => Each(o => o.OnItemRangeInserted(positionStart, itemCount));

            public void NotifyItemRemoved(int position) => Each(o => o.OnItemRangeRemoved(position, 1));

            public void NotifyItemRangeRemoved(int positionStart, int itemCount) => Each(o => o.OnItemRangeRemoved(positionStart, itemCount));

            public void NotifyItemMoved(int fromPosition, int toPosition) => Each(o => o.OnItemRangeMoved(fromPosition, toPosition, 1));
        }

        [Register("androidx/recyclerview/widget/RecyclerView$ViewHolder", DoNotGenerateAcw = true)]
        public abstract class ViewHolder : Java.Lang.Object
        {
            Adapter boundTo;

            protected ViewHolder(View itemView)
            {
                ItemView = itemView ?? throw new ArgumentException("itemView may not be null");
            }

            protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public View ItemView { get; }

            public int ItemViewType { get; internal set; }

            public long ItemId { get; private set; } = NoId;

            public int AdapterPosition { get; private set; } = NoPosition;

            public int LayoutPosition => AdapterPosition;

            public int Position => AdapterPosition;

            /// <summary>
            /// Always NoPosition here. AndroidX gives the earlier position while a change is
            /// pending or animating.
            /// </summary>
            public int OldPosition => NoPosition;

            public int BindingAdapterPosition => AdapterPosition;

            public int AbsoluteAdapterPosition => AdapterPosition;

            public Adapter BindingAdapter => boundTo;

            public bool IsRecyclable { get; private set; } = true;

            public void SetIsRecyclable(bool recyclable) => IsRecyclable = recyclable;

            /// <summary>The offsets the item decorations gave this item (stand-in only).</summary>
            public Rect Offsets { get; internal set; }

            internal void Bound(Adapter adapter, int position, long itemId)
            {
                boundTo = adapter;
                AdapterPosition = position;
                ItemId = itemId;
            }

            internal void Unbind()
            {
                boundTo = null;
                AdapterPosition = NoPosition;
            }

            public override string ToString() => GetType().Name + "{position=" + AdapterPosition + "}";
        }

        [Register("androidx/recyclerview/widget/RecyclerView$LayoutManager", DoNotGenerateAcw = true)]
        public abstract class LayoutManager : Java.Lang.Object
        {
            protected LayoutManager()
            {
            }

            protected LayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>The recycler view this manager lays out.</summary>
            protected RecyclerView RecyclerView { get; private set; }

            internal void Attach(RecyclerView view) => RecyclerView = view;

            internal void Detach() => RecyclerView = null;

            public abstract LayoutParams GenerateDefaultLayoutParams();

            public int ChildCount => RecyclerView?.ChildCount ?? 0;

            public View GetChildAt(int index) => RecyclerView?.GetChildAt(index);

            public int ItemCount => RecyclerView?.GetAdapter()?.ItemCount ?? 0;

            public View FindViewByPosition(int position) => RecyclerView?.FindViewHolderForAdapterPosition(position)?.ItemView;

            public int GetPosition(View view) => RecyclerView?.GetChildLayoutPosition(view) ?? NoPosition;

            public virtual bool CanScrollHorizontally() => false;

            public virtual bool CanScrollVertically() => false;

            public virtual void ScrollToPosition(int position) => RecyclerView?.ScrollToPosition(position);

            public virtual bool IsAutoMeasureEnabled => true;
        }

        [Register("androidx/recyclerview/widget/RecyclerView$LayoutParams", DoNotGenerateAcw = true)]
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
        }

        [Register("androidx/recyclerview/widget/RecyclerView$State", DoNotGenerateAcw = true)]
        public class State : Java.Lang.Object
        {
            public int ItemCount { get; internal set; }

            /// <summary>
            /// Both values are fixed here. AndroidX reports true during the pre-layout of animated
            /// changes and when items were added or removed.
            /// </summary>
            public bool IsPreLayout => false;

            public bool DidStructureChange() => false;
        }

        [Register("androidx/recyclerview/widget/RecyclerView$ItemDecoration", DoNotGenerateAcw = true)]
        public abstract class ItemDecoration : Java.Lang.Object
        {
            protected ItemDecoration()
            {
            }

            protected ItemDecoration(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state) => outRect.Set(0, 0, 0, 0);

            public virtual void OnDraw(Canvas c, RecyclerView parent, State state)
            {
            }

            public virtual void OnDrawOver(Canvas c, RecyclerView parent, State state)
            {
            }
        }

        [Register("androidx/recyclerview/widget/RecyclerView$ItemAnimator", DoNotGenerateAcw = true)]
        public abstract class ItemAnimator : Java.Lang.Object
        {
        }

        [Register("androidx/recyclerview/widget/RecyclerView$OnScrollListener", DoNotGenerateAcw = true)]
        public abstract class OnScrollListener : Java.Lang.Object
        {
            protected OnScrollListener()
            {
            }

            protected OnScrollListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
            }

            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState)
            {
            }
        }
    }

    [Register("androidx/recyclerview/widget/LinearLayoutManager", DoNotGenerateAcw = true)]
    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;
        public const int InvalidOffset = int.MinValue;

        public LinearLayoutManager(Context context) : this(context, Vertical, false)
        {
        }

        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            Context = context;
            Orientation = orientation;
            ReverseLayout = reverseLayout;
        }

        /// <summary>
        /// The attributes are ignored here. AndroidX reads orientation, reverseLayout and
        /// stackFromEnd from them.
        /// </summary>
        public LinearLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context)
        {
        }

        protected LinearLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context Context { get; }

        public int Orientation { get; set; }

        public bool ReverseLayout { get; set; }

        public bool StackFromEnd { get; set; }

        public override RecyclerView.LayoutParams GenerateDefaultLayoutParams() =>
            Orientation == Horizontal
                ? new RecyclerView.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
                : new RecyclerView.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

        public override bool CanScrollHorizontally() => Orientation == Horizontal;

        public override bool CanScrollVertically() => Orientation == Vertical;

        // Every item is laid out: the visible range is the whole list.
        public int FindFirstVisibleItemPosition() => ItemCount == 0 ? RecyclerView.NoPosition : 0;

        public int FindFirstCompletelyVisibleItemPosition() => FindFirstVisibleItemPosition();

        /// <summary>
        /// Gives the last item's index, or -1 (NoPosition) for an empty list, since all items count
        /// as visible.
        /// </summary>
        public int FindLastVisibleItemPosition() => ItemCount - 1;

        public int FindLastCompletelyVisibleItemPosition() => ItemCount - 1;

        /// <summary>
        /// The offset is ignored; only the position is recorded.
        /// </summary>
        public void ScrollToPositionWithOffset(int position, int offset) => ScrollToPosition(position);
    }

    [Register("androidx/recyclerview/widget/GridLayoutManager", DoNotGenerateAcw = true)]
    public class GridLayoutManager : LinearLayoutManager
    {
        public GridLayoutManager(Context context, int spanCount) : base(context)
        {
            SpanCount = spanCount;
        }

        public GridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout)
        {
            SpanCount = spanCount;
        }

        protected GridLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int SpanCount { get; set; }

        /// <summary>
        /// Null until set. AndroidX starts with a DefaultSpanSizeLookup, which gives every item one
        /// span.
        /// </summary>
        public SpanSizeLookup GetSpanSizeLookup() => spanSizeLookup;

        public void SetSpanSizeLookup(SpanSizeLookup lookup) => spanSizeLookup = lookup;

        SpanSizeLookup spanSizeLookup;

        [Register("androidx/recyclerview/widget/GridLayoutManager$SpanSizeLookup", DoNotGenerateAcw = true)]
        public abstract class SpanSizeLookup : Java.Lang.Object
        {
            public abstract int GetSpanSize(int position);
        }
    }

    [Register("androidx/recyclerview/widget/SnapHelper", DoNotGenerateAcw = true)]
    public abstract class SnapHelper : RecyclerView.OnScrollListener
    {
        /// <summary>The recycler view it snaps (stand-in only).</summary>
        public RecyclerView AttachedTo { get; private set; }

        /// <summary>
        /// Only joins the scroll listeners, and no snapping is done. AndroidX settles the list on a
        /// snap target after a fling or scroll.
        /// </summary>
        public virtual void AttachToRecyclerView(RecyclerView recyclerView)
        {
            AttachedTo?.RemoveOnScrollListener(this);
            AttachedTo = recyclerView;
            recyclerView?.AddOnScrollListener(this);
        }
    }

    [Register("androidx/recyclerview/widget/LinearSnapHelper", DoNotGenerateAcw = true)]
    public class LinearSnapHelper : SnapHelper
    {
        public LinearSnapHelper()
        {
        }
    }

    [Register("androidx/recyclerview/widget/PagerSnapHelper", DoNotGenerateAcw = true)]
    public class PagerSnapHelper : SnapHelper
    {
        public PagerSnapHelper()
        {
        }
    }

    [Register("androidx/recyclerview/widget/DividerItemDecoration", DoNotGenerateAcw = true)]
    public class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        /// <summary>
        /// No divider drawable is loaded and item offsets stay zero. AndroidX takes the theme's
        /// listDivider and offsets each item by the divider's height or width.
        /// </summary>
        public DividerItemDecoration(Context context, int orientation)
        {
            Orientation = orientation;
        }

        public int Orientation { get; }

        public Android.Graphics.Drawables.Drawable Drawable { get; private set; }

        public void SetDrawable(Android.Graphics.Drawables.Drawable drawable) => Drawable = drawable;
    }
}
