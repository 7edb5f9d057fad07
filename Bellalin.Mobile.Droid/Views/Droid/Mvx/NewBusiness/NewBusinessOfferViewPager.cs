/*
 * Pages through catalogue tabs, one page per tab, each a vertical list of offer rows whose tap
 * runs that offer's DisplayDataTappedCommand. SetUp hooks a TabLayout and the pager's PageSelected
 * event, and UpdateData replaces the adapter's tabs, rebuilds the tab strip and realigns both
 * selections. Without a prior SetUp there is no TabLayout, so UpdateData only fills the pages. The
 * _syncing flag keeps a tab selection and a page selection from echoing each other back and forth.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using Bellalin.Mobile.ViewModels.DisplayData.Offers;
using Bellalin.Mobile.ViewModels.DisplayData.Offers.NewBusiness;
using Google.Android.Material.Tabs;

namespace Bellalin.Mobile.Views.Droid.Mvx.NewBusiness
{
    /// <summary>
    /// The product catalogue of the Explore page: one page per catalogue tab, each listing its
    /// offers (the offer's title; a tap runs its DisplayDataTappedCommand), kept in step with the
    /// TabLayout given to SetUp (one tab per page, titled with the tab's Title; choosing a tab shows
    /// its page and paging selects its tab).
    /// </summary>
    public class NewBusinessOfferViewPager : ViewPager
    {
        private readonly OfferPagerAdapter _adapter;
        private TabLayout _tabLayout;
        private Fragment _host;
        /// <summary>
        /// True while this class moves the pager or the tab strip itself, so the handlers for the
        /// events that move raises return at once instead of answering back.
        /// </summary>
        private bool _syncing;

        public NewBusinessOfferViewPager(Context context) : base(context)
        {
            _adapter = new OfferPagerAdapter(context);
            Adapter = _adapter;
        }

        public NewBusinessOfferViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _adapter = new OfferPagerAdapter(context);
            Adapter = _adapter;
        }

        public IList<NewBusinessOfferTabViewModel> Tabs => _adapter.Tabs;

        /// <summary>The fragment showing the catalogue, and the tabs to keep in step with the pages.</summary>
        public void SetUp(Fragment host, TabLayout tabLayout)
        {
            _host = host;
            // The previous TabLayout is unhooked first, so a second SetUp leaves only the new
            // strip driving the pages.
            if (_tabLayout != null)
                _tabLayout.TabSelected -= OnTabSelected;
            _tabLayout = tabLayout;
            if (_tabLayout != null)
                _tabLayout.TabSelected += OnTabSelected;
            // Removing before adding keeps exactly one PageSelected subscription however often
            // SetUp is called.
            PageSelected -= OnPageSelected;
            PageSelected += OnPageSelected;
        }

        public void UpdateData(IList<NewBusinessOfferTabViewModel> tabViewModels)
        {
            // The adapter drops null tabs, so the strip below is built from _adapter.Tabs, not
            // tabViewModels, to stay one tab per page.
            _adapter.SetTabs(tabViewModels);
            _syncing = true;
            try
            {
                if (_tabLayout != null)
                {
                    // Adding tabs can select one and raise TabSelected; with _syncing set,
                    // OnTabSelected ignores it.
                    _tabLayout.RemoveAllTabs();
                    foreach (var tab in _adapter.Tabs)
                        _tabLayout.AddTab(_tabLayout.NewTab().SetText(tab.Title));
                }
                // Clamps the current page to the new range: on page 4 with 3 new tabs, Math.Min(4,
                // 2) gives 2, the last page. With no tabs nothing is set.
                if (_adapter.Count > 0)
                    SetCurrentItem(Math.Min(CurrentItem, _adapter.Count - 1), false);
                // After the rebuild, the tab at the pager's position is selected so strip and
                // pages agree.
                if (_tabLayout != null && _adapter.Count > 0)
                    _tabLayout.SelectTab(_tabLayout.GetTabAt(CurrentItem));
            }
            finally
            {
                _syncing = false;
            }
        }

        private void OnTabSelected(object sender, TabLayout.TabSelectedEventArgs e)
        {
            if (_syncing || e.Tab == null)
                return;
            _syncing = true;
            // A tab the user chose scrolls smoothly; the flag stops OnPageSelected from selecting
            // the tab again.
            try { SetCurrentItem(e.Tab.Position, true); }
            finally { _syncing = false; }
        }

        private void OnPageSelected(object sender, PageSelectedEventArgs e)
        {
            if (_syncing || _tabLayout == null)
                return;
            _syncing = true;
            try { _tabLayout.SelectTab(_tabLayout.GetTabAt(e.Position)); }
            finally { _syncing = false; }
        }

        private sealed class OfferPagerAdapter : PagerAdapter
        {
            private readonly Context _context;

            public OfferPagerAdapter(Context context)
            {
                _context = context;
            }

            public List<NewBusinessOfferTabViewModel> Tabs { get; } = new List<NewBusinessOfferTabViewModel>();

            public override int Count => Tabs.Count;

            /// <summary>
            /// A null list leaves no pages; NotifyDataSetChanged then makes the pager rebuild its
            /// pages.
            /// </summary>
            public void SetTabs(IList<NewBusinessOfferTabViewModel> tabs)
            {
                Tabs.Clear();
                if (tabs != null)
                    Tabs.AddRange(tabs.Where(t => t != null));
                NotifyDataSetChanged();
            }

            /// <summary>
            /// Each page's key object is its own view, as InstantiateItem returns the page layout
            /// itself.
            /// </summary>
            public override bool IsViewFromObject(View view, Java.Lang.Object @object) => ReferenceEquals(view, @object);

            public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
            {
                var page = new LinearLayout(_context) { Orientation = Orientation.Vertical };
                foreach (var offer in Tabs[position].Offers.Where(o => o != null))
                {
                    var row = new TextView(_context) { Text = offer.Recommendation?.Title, Clickable = true };
                    var tapped = offer;
                    row.Click += (sender, e) => tapped.DisplayDataTappedCommand?.ExecuteAsync();
                    page.AddView(row);
                }
                container.AddView(page);
                return page;
            }

            public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
            {
                if (@object is View view)
                    container.RemoveView(view);
            }

            /// <summary>
            /// PositionNone makes the pager destroy and re-create every page on
            /// NotifyDataSetChanged, so no page keeps rows built from replaced tabs.
            /// </summary>
            public override int GetItemPosition(Java.Lang.Object @object) => PositionNone;
        }
    }
}
