// Stand-in of androidx.viewpager2.widget.ViewPager2 (host stand-in, plain): a pager over a
// RecyclerView adapter that holds one page, the current item's view holder, as its child.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ViewPager2.Widget
{
    using RecyclerView = global::AndroidX.RecyclerView.Widget.RecyclerView;

    [Register("androidx/viewpager2/widget/ViewPager2", DoNotGenerateAcw = true)]
    public sealed class ViewPager2 : ViewGroup
    {
        public const int OrientationHorizontal = 0;
        public const int OrientationVertical = 1;
        public const int OffscreenPageLimitDefault = -1;
        public const int ScrollStateIdle = 0;

        RecyclerView.Adapter adapter;
        RecyclerView.ViewHolder page;
        int currentItem;
        readonly List<OnPageChangeCallback> callbacks = new List<OnPageChangeCallback>();
        readonly Observer observer;

        public ViewPager2(Context context) : this(context, null)
        {
        }

        public ViewPager2(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public ViewPager2(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
            observer = new Observer(this);
            if (attrs is XmlAttributeSet xml && xml.Android("orientation") == "vertical")
                Orientation = OrientationVertical;
        }

        public int Orientation { get; set; }

        public int OffscreenPageLimit { get; set; } = OffscreenPageLimitDefault;

        public bool UserInputEnabled { get; set; } = true;

        /// <summary>
        /// Always idle in this stub, because it never scrolls; ViewPager2 reports dragging and
        /// settling while a scroll runs.
        /// </summary>
        public int ScrollState => ScrollStateIdle;

        /// <summary>Raised when the adapter is replaced (stand-in only: TabLayoutMediator listens).</summary>
        public event EventHandler AdapterChanged;

        public RecyclerView.Adapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                {
                    RemovePage();
                    adapter.UnregisterAdapterDataObserver(observer);
                }
                adapter = value;
                currentItem = 0;
                if (adapter != null)
                    adapter.RegisterAdapterDataObserver(observer);
                ShowPage();
                AdapterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int CurrentItem
        {
            get => currentItem;
            set => SetCurrentItem(value, true);
        }

        /// <summary>
        /// smoothScroll is ignored and callbacks get only OnPageSelected, never OnPageScrolled or
        /// OnPageScrollStateChanged, which ViewPager2 sends during the scroll to the new page.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (adapter == null || adapter.ItemCount <= 0)
                return;
            item = Math.Max(0, Math.Min(item, adapter.ItemCount - 1));
            if (item == currentItem && page != null)
                return;
            currentItem = item;
            ShowPage();
            foreach (var callback in callbacks.ToList())
                callback.OnPageSelected(item);
        }

        public void RegisterOnPageChangeCallback(OnPageChangeCallback callback)
        {
            if (!callbacks.Contains(callback))
                callbacks.Add(callback);
        }

        public void UnregisterOnPageChangeCallback(OnPageChangeCallback callback) => callbacks.Remove(callback);

        /// <summary>The current page's view holder (stand-in only).</summary>
        public RecyclerView.ViewHolder CurrentPage => page;

        void RemovePage()
        {
            if (page == null)
                return;
            adapter.OnViewDetachedFromWindow(page);
            RemoveView(page.ItemView);
            adapter.OnViewRecycled(page);
            page = null;
        }

        void ShowPage()
        {
            if (adapter == null)
                return;
            RemovePage();
            var count = adapter.ItemCount;
            if (count == 0)
                return;
            if (currentItem >= count)
                currentItem = count - 1;
            // A new holder is made for each page shown, with no reuse or neighbouring pages;
            // ViewPager2's inner RecyclerView keeps and recycles holders and can lay out pages
            // around the current one.
            var holder = adapter.CreateViewHolder(this, adapter.GetItemViewType(currentItem));
            adapter.BindViewHolder(holder, currentItem);
            page = holder;
            AddView(holder.ItemView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            adapter.OnViewAttachedToWindow(holder);
        }

        [Register("mono/androidx/viewpager2/widget/ViewPager2Observer")]
        sealed class Observer : RecyclerView.AdapterDataObserver
        {
            readonly ViewPager2 owner;

            public Observer(ViewPager2 owner)
            {
                this.owner = owner;
            }

            public override void OnChanged() => owner.ShowPage();

            public override void OnItemRangeChanged(int positionStart, int itemCount) => owner.ShowPage();

            public override void OnItemRangeInserted(int positionStart, int itemCount) => owner.ShowPage();

            public override void OnItemRangeRemoved(int positionStart, int itemCount) => owner.ShowPage();

            public override void OnItemRangeMoved(int fromPosition, int toPosition, int itemCount) => owner.ShowPage();
        }

        [Register("androidx/viewpager2/widget/ViewPager2$OnPageChangeCallback", DoNotGenerateAcw = true)]
        public abstract class OnPageChangeCallback : Java.Lang.Object
        {
            protected OnPageChangeCallback()
            {
            }

            protected OnPageChangeCallback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public virtual void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
            {
            }

            public virtual void OnPageSelected(int position)
            {
            }

            public virtual void OnPageScrollStateChanged(int state)
            {
            }
        }
    }
}
