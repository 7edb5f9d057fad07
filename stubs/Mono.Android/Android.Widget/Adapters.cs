// Stand-in of android.widget adapters and adapter views (host stand-in, plain).
// BaseAdapter, BaseExpandableListAdapter, ArrayAdapter, AdapterView, ListView, ExpandableListView: a list
// view asks its adapter for every item's view when the adapter is set or its data changes, and keeps
// those views as its children in order.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register("android/widget/Adapter", "", "Android.Widget.IAdapterInvoker")]
    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        bool HasStableIds { get; }
        bool IsEmpty { get; }
        int ViewTypeCount { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        int GetItemViewType(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    [Register("android/widget/ListAdapter", "", "Android.Widget.IListAdapterInvoker")]
    public interface IListAdapter : IAdapter
    {
        bool AreAllItemsEnabled();
        bool IsEnabled(int position);
    }

    [Register("android/widget/SpinnerAdapter", "", "Android.Widget.ISpinnerAdapterInvoker")]
    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    [Register("android/widget/BaseAdapter", DoNotGenerateAcw = true)]
    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        protected BaseAdapter()
        {
        }

        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>Raised by NotifyDataSetChanged / NotifyDataSetInvalidated (stand-in's form of
        /// DataSetObserver).</summary>
        internal event EventHandler DataSetChanged;

        public abstract int Count { get; }

        public virtual bool HasStableIds => false;

        public virtual bool IsEmpty => Count == 0;

        public virtual int ViewTypeCount => 1;

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public virtual int GetItemViewType(int position) => 0;

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);

        public virtual bool AreAllItemsEnabled() => true;

        public virtual bool IsEnabled(int position) => true;

        public virtual void NotifyDataSetChanged() => DataSetChanged?.Invoke(this, EventArgs.Empty);

        public virtual void NotifyDataSetInvalidated() => DataSetChanged?.Invoke(this, EventArgs.Empty);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        protected BaseAdapter()
        {
        }

        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object;
    }

    [Register("android/widget/ArrayAdapter", DoNotGenerateAcw = true)]
    public class ArrayAdapter<T> : BaseAdapter<T>
    {
        readonly List<T> items;
        readonly int resource;
        readonly int textViewResourceId;

        public ArrayAdapter(Context context, int resource) : this(context, resource, 0, new List<T>())
        {
        }

        public ArrayAdapter(Context context, int resource, IList<T> objects) : this(context, resource, 0, objects)
        {
        }

        public ArrayAdapter(Context context, int resource, T[] objects) : this(context, resource, 0, objects)
        {
        }

        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects)
        {
            Context = context;
            this.resource = resource;
            this.textViewResourceId = textViewResourceId;
            // Copies the given list, and null gives an empty one; Android's ArrayAdapter keeps the
            // caller's list itself, so later changes to that list show after NotifyDataSetChanged.
            items = objects?.ToList() ?? new List<T>();
        }

        public Context Context { get; }

        public override int Count => items.Count;

        public override T this[int position] => items[position];

        public override long GetItemId(int position) => position;

        public void Add(T item)
        {
            items.Add(item);
            NotifyDataSetChanged();
        }

        public void AddAll(ICollection<T> collection)
        {
            items.AddRange(collection);
            NotifyDataSetChanged();
        }

        public void Clear()
        {
            items.Clear();
            NotifyDataSetChanged();
        }

        public int GetPosition(T item) => items.IndexOf(item);

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(Context).Inflate(resource, parent, false);
            // When the view is not a TextView, or the id finds nothing, no text is set and no
            // error is raised; Android's ArrayAdapter throws in both cases.
            var text = textViewResourceId == 0 ? view as TextView : view.FindViewById<TextView>(textViewResourceId);
            if (text != null)
                text.Text = items[position]?.ToString();
            return view;
        }
    }

    [Register("android/widget/ExpandableListAdapter", "", "Android.Widget.IExpandableListAdapterInvoker")]
    public interface IExpandableListAdapter : IJavaObject
    {
        int GroupCount { get; }
        bool HasStableIds { get; }
        bool IsEmpty { get; }
        int GetChildrenCount(int groupPosition);
        Java.Lang.Object GetGroup(int groupPosition);
        Java.Lang.Object GetChild(int groupPosition, int childPosition);
        long GetGroupId(int groupPosition);
        long GetChildId(int groupPosition, int childPosition);
        View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        bool IsChildSelectable(int groupPosition, int childPosition);
        void OnGroupExpanded(int groupPosition);
        void OnGroupCollapsed(int groupPosition);
    }

    [Register("android/widget/BaseExpandableListAdapter", DoNotGenerateAcw = true)]
    public abstract class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
    {
        protected BaseExpandableListAdapter()
        {
        }

        protected BaseExpandableListAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal event EventHandler DataSetChanged;

        public abstract int GroupCount { get; }
        public abstract bool HasStableIds { get; }
        public virtual bool IsEmpty => GroupCount == 0;
        public abstract int GetChildrenCount(int groupPosition);
        public abstract Java.Lang.Object GetGroup(int groupPosition);
        public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);
        public abstract long GetGroupId(int groupPosition);
        public abstract long GetChildId(int groupPosition, int childPosition);
        public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        public abstract bool IsChildSelectable(int groupPosition, int childPosition);

        public virtual int GroupTypeCount => 1;
        public virtual int ChildTypeCount => 1;
        public virtual int GetGroupType(int groupPosition) => 0;
        public virtual int GetChildType(int groupPosition, int childPosition) => 0;

        public virtual void OnGroupExpanded(int groupPosition)
        {
        }

        public virtual void OnGroupCollapsed(int groupPosition)
        {
        }

        public virtual void NotifyDataSetChanged() => DataSetChanged?.Invoke(this, EventArgs.Empty);

        public virtual void NotifyDataSetInvalidated() => DataSetChanged?.Invoke(this, EventArgs.Empty);
    }

    [Register("android/widget/AdapterView", DoNotGenerateAcw = true)]
    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int SelectedItemPosition { get; protected set; } = -1;

        public void SetSelection(int position)
        {
            // Only records the position, with no range check or scrolling; Android's list views
            // also move to the chosen item.
            SelectedItemPosition = position;
        }

        /// <summary>A tap on the item at the position: false, as no item click listener is set.</summary>
        public virtual bool PerformItemClick(View view, int position, long id) => false;
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract T Adapter { get; set; }
    }

    [Register("android/widget/AbsListView", DoNotGenerateAcw = true)]
    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        protected AbsListView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected AbsListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Stored only; it drives no item checking here, unlike Android's AbsListView.
        /// </summary>
        public ChoiceMode ChoiceMode { get; set; }

        /// <summary>
        /// Empty here: nothing scrolls, unlike Android.
        /// </summary>
        public void SmoothScrollToPosition(int position)
        {
        }
    }

    /// <summary>
    /// Android's AbsListView also defines a modal multiple mode (value 3), which is absent here.
    /// </summary>
    public enum ChoiceMode
    {
        None = 0,
        Single = 1,
        Multiple = 2,
    }

    [Register("android/widget/ListView", DoNotGenerateAcw = true)]
    public class ListView : AbsListView
    {
        IListAdapter adapter;
        readonly List<View> headers = new List<View>();
        readonly List<View> footers = new List<View>();

        public ListView(Context context) : this(context, null)
        {
        }

        public ListView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public ListView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override IListAdapter Adapter
        {
            // Returns the adapter as set; Android's ListView returns a wrapper that adds the
            // headers and footers when any exist.
            get => adapter;
            set
            {
                if (adapter is BaseAdapter old)
                    old.DataSetChanged -= OnDataSetChanged;
                adapter = value;
                if (adapter is BaseAdapter current)
                    current.DataSetChanged += OnDataSetChanged;
                Rebuild();
            }
        }

        public Android.Graphics.Drawables.Drawable Divider { get; set; }

        public int DividerHeight { get; set; }

        public void AddHeaderView(View v)
        {
            headers.Add(v);
            Rebuild();
        }

        public void AddFooterView(View v)
        {
            footers.Add(v);
            Rebuild();
        }

        public int HeaderViewsCount => headers.Count;

        public int FooterViewsCount => footers.Count;

        void OnDataSetChanged(object sender, EventArgs e) => Rebuild();

        /// <summary>Makes every item's view again from the adapter: headers, items, footers.</summary>
        protected virtual void Rebuild()
        {
            RemoveAllViews();
            foreach (var header in headers)
                AddView(header);
            if (adapter != null)
                for (var position = 0; position < adapter.Count; position++)
                    AddView(adapter.GetView(position, null, this));
            foreach (var footer in footers)
                AddView(footer);
        }

        /// <summary>The item's position in the adapter (headers not counted), -1 when not an item.</summary>
        public int GetPositionForView(View view)
        {
            for (var v = view; v != null; v = v.Parent as View)
                if (v.Parent == this)
                    return IndexOfChild(v) - headers.Count;
            return -1;
        }
    }

    /// <summary>An expandable list: each group's view and, for an expanded group, its
    /// children's views, in order, as its own children. A click on a group toggles it.</summary>
    [Register("android/widget/ExpandableListView", DoNotGenerateAcw = true)]
    public class ExpandableListView : ListView
    {
        IExpandableListAdapter expandableAdapter;
        readonly HashSet<int> expanded = new HashSet<int>();
        readonly List<(int group, int child)> rows = new List<(int, int)>();

        public ExpandableListView(Context context) : this(context, null)
        {
        }

        public ExpandableListView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public ExpandableListView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public ExpandableListView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected ExpandableListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public IExpandableListAdapter ExpandableListAdapter => expandableAdapter;

        public void SetAdapter(IExpandableListAdapter adapter)
        {
            if (expandableAdapter is BaseExpandableListAdapter old)
                old.DataSetChanged -= OnExpandableDataSetChanged;
            expandableAdapter = adapter;
            expanded.Clear();
            if (adapter is BaseExpandableListAdapter current)
                current.DataSetChanged += OnExpandableDataSetChanged;
            Rebuild();
        }

        void OnExpandableDataSetChanged(object sender, EventArgs e) => Rebuild();

        public bool IsGroupExpanded(int groupPosition) => expanded.Contains(groupPosition);

        public bool ExpandGroup(int groupPosition) => ExpandGroup(groupPosition, false);

        /// <summary>
        /// animate is ignored here.
        /// </summary>
        public bool ExpandGroup(int groupPosition, bool animate)
        {
            if (!expanded.Add(groupPosition))
                return false;
            expandableAdapter?.OnGroupExpanded(groupPosition);
            Rebuild();
            return true;
        }

        public bool CollapseGroup(int groupPosition)
        {
            if (!expanded.Remove(groupPosition))
                return false;
            expandableAdapter?.OnGroupCollapsed(groupPosition);
            Rebuild();
            return true;
        }

        protected override void Rebuild()
        {
            if (expandableAdapter == null)
            {
                base.Rebuild();
                return;
            }
            // Headers and footers are not added while an expandable adapter is set; Android's
            // ExpandableListView still shows them.
            RemoveAllViews();
            rows.Clear();
            for (var group = 0; group < expandableAdapter.GroupCount; group++)
            {
                var isExpanded = expanded.Contains(group);
                AddView(expandableAdapter.GetGroupView(group, isExpanded, null, this));
                rows.Add((group, -1));
                if (!isExpanded)
                    continue;
                var count = expandableAdapter.GetChildrenCount(group);
                for (var child = 0; child < count; child++)
                {
                    AddView(expandableAdapter.GetChildView(group, child, child == count - 1, null, this));
                    rows.Add((group, child));
                }
            }
        }

        /// <summary>A tap on the row at the flat position (a child of this view): a group row
        /// toggles the group; a child row is not handled (no child click listener is set).</summary>
        public override bool PerformItemClick(View view, int position, long id)
        {
            // Positions here count only group and child rows; in Android they also count header
            // views.
            if (expandableAdapter == null || position < 0 || position >= rows.Count)
                return base.PerformItemClick(view, position, id);
            var (group, child) = rows[position];
            if (child >= 0)
                return false;
            if (IsGroupExpanded(group))
                CollapseGroup(group);
            else
                ExpandGroup(group);
            return true;
        }
    }
}
