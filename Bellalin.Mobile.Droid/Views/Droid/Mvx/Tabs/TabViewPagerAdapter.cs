using System.Collections.Generic;
using AndroidX.Fragment.App;
using AndroidX.ViewPager2.Adapter;

namespace Bellalin.Mobile.Views.Droid.Mvx.Tabs
{
    /// <summary>
    /// The pages of a tabbed screen (a ViewPager2 under a TabLayout): one fragment per tab, in the
    /// order they were added.
    /// </summary>
    public class TabViewPagerAdapter : FragmentStateAdapter
    {
        private readonly List<Fragment> _fragments = new List<Fragment>();

        public TabViewPagerAdapter(FragmentActivity activity) : base(activity)
        {
        }

        public TabViewPagerAdapter(Fragment fragment) : base(fragment)
        {
        }

        public override int ItemCount => _fragments.Count;

        public IReadOnlyList<Fragment> Fragments => _fragments;

        public void AddFragment(Fragment fragment)
        {
            if (fragment == null)
                return;
            _fragments.Add(fragment);
            NotifyItemInserted(_fragments.Count - 1);
        }

        public override Fragment CreateFragment(int position) => _fragments[position];
    }
}
