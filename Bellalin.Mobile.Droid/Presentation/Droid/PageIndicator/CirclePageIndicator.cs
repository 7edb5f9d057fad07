/*
 * Shows a horizontal row of plain child views, one per pager page, and marks the child at the
 * current page as selected. Initialize drops the callback on any previously followed pager,
 * registers a new nested callback on the given one, and sizes the dots from its adapter count and
 * current item. Each page the pager selects may rebuild the dots, then moves the selection and
 * calls the optional pageSelected action. Initialize with null clears the dots.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager2.Widget;

namespace Bellalin.Mobile.Presentation.Droid.PageIndicator
{
    /// <summary>
    /// A row of dots, one per page of a pager, the current page's dot selected. Initialize follows
    /// a ViewPager2: the dots follow its adapter's page count and its current page, and every page
    /// change (a swipe or a programmatic change) is reported to the given callback.
    /// </summary>
    public class CirclePageIndicator : LinearLayout
    {
        private ViewPager2 _pager;
        private PageCallback _callback;
        private Action<int> _pageSelected;

        public CirclePageIndicator(Context context) : base(context)
        {
            Orientation = Orientation.Horizontal;
        }

        public CirclePageIndicator(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = Orientation.Horizontal;
        }

        public CirclePageIndicator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int PageCount { get; private set; }

        public int CurrentPage { get; private set; }

        public void Initialize(ViewPager2 viewPager, Action<int> pageSelected = null)
        {
            // Unregistering first stops the earlier pager from still moving these dots after a
            // switch to another pager.
            if (_pager != null && _callback != null)
            {
                _pager.UnregisterOnPageChangeCallback(_callback);
            }

            _pager = viewPager;
            _pageSelected = pageSelected;

            if (_pager == null)
            {
                SetPages(0, 0);
                return;
            }

            _callback = new PageCallback(this);
            _pager.RegisterOnPageChangeCallback(_callback);
            SetPages(_pager.Adapter?.ItemCount ?? 0, _pager.CurrentItem);
        }

        /// <summary>
        /// Shows count dots with the one at current selected.
        /// </summary>
        public void SetPages(int count, int current)
        {
            count = Math.Max(0, count);
            // Children are rebuilt only when the count changed or the child list no longer matches
            // it, so an ordinary page change only moves the selection.
            if (count != PageCount || ChildCount != count)
            {
                RemoveAllViews();
                for (var i = 0; i < count; i++)
                {
                    AddView(new View(Context));
                }

                PageCount = count;
            }

            SetCurrentPage(current);
        }

        public void SetCurrentPage(int page)
        {
            // Clamps into range: with 3 pages, 5 becomes 2 and -1 becomes 0; with no pages it is
            // 0.
            CurrentPage = PageCount == 0 ? 0 : Math.Max(0, Math.Min(page, PageCount - 1));
            for (var i = 0; i < ChildCount; i++)
            {
                GetChildAt(i).Selected = i == CurrentPage;
            }
        }

        private void OnPageSelected(int position)
        {
            // Rereads the adapter count so items added or removed since Initialize are reflected;
            // without an adapter the current count stays.
            SetPages(_pager?.Adapter?.ItemCount ?? PageCount, position);
            _pageSelected?.Invoke(position);
        }

        private sealed class PageCallback : ViewPager2.OnPageChangeCallback
        {
            private readonly CirclePageIndicator _owner;

            public PageCallback(CirclePageIndicator owner)
            {
                _owner = owner;
            }

            public override void OnPageSelected(int position) => _owner.OnPageSelected(position);
        }
    }
}
