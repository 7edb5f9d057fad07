// Stand-in of androidx.viewpager.widget ViewPager and PagerAdapter (host stand-in, plain): the
// pager holds the current page, made by the adapter's InstantiateItem.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ViewPager.Widget
{
    [Register("androidx/viewpager/widget/PagerAdapter", DoNotGenerateAcw = true)]
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;

        protected PagerAdapter()
        {
        }

        protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal event EventHandler DataSetChanged;

        public abstract int Count { get; }

        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) =>
            throw new NotSupportedException("Required method instantiateItem was not overridden");

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) =>
            throw new NotSupportedException("Required method destroyItem was not overridden");

        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;

        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;

        public string GetPageTitle(int position) => GetPageTitleFormatted(position)?.ToString();

        public virtual float GetPageWidth(int position) => 1f;

        public virtual void StartUpdate(ViewGroup container)
        {
        }

        public virtual void FinishUpdate(ViewGroup container)
        {
        }

        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
        }

        public virtual void NotifyDataSetChanged() => DataSetChanged?.Invoke(this, EventArgs.Empty);
    }

    [Register("androidx/viewpager/widget/ViewPager", DoNotGenerateAcw = true)]
    public class ViewPager : ViewGroup
    {
        PagerAdapter adapter;
        Java.Lang.Object pageObject;
        int pagePosition = -1;
        int currentItem;
        readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();

        public ViewPager(Context context) : this(context, null)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs, 0, 0)
        {
        }

        protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Stored but never read: this stub instantiates only the current page, unlike ViewPager,
        /// which also keeps this many pages on each side of it alive.
        /// </summary>
        public int OffscreenPageLimit { get; set; } = 1;

        public int PageMargin { get; set; }

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                {
                    adapter.DataSetChanged -= OnDataSetChanged;
                    DestroyPage();
                }
                adapter = value;
                currentItem = 0;
                if (adapter != null)
                    adapter.DataSetChanged += OnDataSetChanged;
                ShowPage();
            }
        }

        public int CurrentItem
        {
            get => currentItem;
            set => SetCurrentItem(value, true);
        }

        /// <summary>
        /// smoothScroll is ignored and no scroll is ever shown, so listeners and handlers get only
        /// page selection; OnPageScrolled, OnPageScrollStateChanged, PageScrolled and
        /// PageScrollStateChanged are never raised here, while ViewPager raises them as it scrolls.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (adapter == null || adapter.Count <= 0)
                return;
            item = Math.Max(0, Math.Min(item, adapter.Count - 1));
            if (item == currentItem && pageObject != null)
                return;
            currentItem = item;
            ShowPage();
            foreach (var listener in listeners.ToList())
                listener.OnPageSelected(item);
            PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
        }

        public void AddOnPageChangeListener(IOnPageChangeListener listener) => listeners.Add(listener);

        public void RemoveOnPageChangeListener(IOnPageChangeListener listener) => listeners.Remove(listener);

        public void ClearOnPageChangeListeners() => listeners.Clear();

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public event EventHandler<PageScrolledEventArgs> PageScrolled;

        public event EventHandler<PageScrollStateChangedEventArgs> PageScrollStateChanged;

        void OnDataSetChanged(object sender, EventArgs e)
        {
            // Any answer from GetItemPosition other than PositionUnchanged rebuilds the page at
            // the same currentItem; ViewPager instead moves the current item to a new position the
            // adapter returns (say 3) and destroys the page only for PositionNone.
            if (pageObject != null && adapter.GetItemPosition(pageObject) == PagerAdapter.PositionUnchanged && pagePosition == currentItem && currentItem < adapter.Count)
                return;
            ShowPage();
        }

        void DestroyPage()
        {
            if (pageObject == null)
                return;
            adapter.StartUpdate(this);
            adapter.DestroyItem(this, pagePosition, pageObject);
            adapter.FinishUpdate(this);
            pageObject = null;
            pagePosition = -1;
        }

        void ShowPage()
        {
            if (adapter == null)
                return;
            DestroyPage();
            var count = adapter.Count;
            if (count == 0)
                return;
            if (currentItem >= count)
                currentItem = count - 1;
            adapter.StartUpdate(this);
            pageObject = adapter.InstantiateItem(this, currentItem);
            pagePosition = currentItem;
            adapter.SetPrimaryItem(this, currentItem, pageObject);
            adapter.FinishUpdate(this);
        }

        [Register("androidx/viewpager/widget/ViewPager$OnPageChangeListener", "", "AndroidX.ViewPager.Widget.ViewPager/IOnPageChangeListenerInvoker")]
        public interface IOnPageChangeListener : IJavaObject
        {
            void OnPageScrollStateChanged(int state);
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected(int position);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }

        public class PageScrolledEventArgs : EventArgs
        {
            public PageScrolledEventArgs(int position, float positionOffset, int positionOffsetPixels)
            {
                Position = position;
                PositionOffset = positionOffset;
                PositionOffsetPixels = positionOffsetPixels;
            }

            public int Position { get; }
            public float PositionOffset { get; }
            public int PositionOffsetPixels { get; }
        }

        public class PageScrollStateChangedEventArgs : EventArgs
        {
            public PageScrollStateChangedEventArgs(int state)
            {
                State = state;
            }

            public int State { get; }
        }
    }
}
