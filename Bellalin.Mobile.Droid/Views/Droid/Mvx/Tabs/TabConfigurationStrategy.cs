using System.Collections.Generic;
using Google.Android.Material.Tabs;

namespace Bellalin.Mobile.Views.Droid.Mvx.Tabs
{
    /// <summary>Names the tabs a TabLayoutMediator makes: tab i gets title i (none past the list's end).</summary>
    public class TabConfigurationStrategy : Java.Lang.Object, TabLayoutMediator.ITabConfigurationStrategy
    {
        private readonly IList<string> _titles;

        public TabConfigurationStrategy(IList<string> titles)
        {
            _titles = titles ?? new List<string>();
        }

        public void OnConfigureTab(TabLayout.Tab tab, int position)
        {
            if (tab != null && position >= 0 && position < _titles.Count)
                tab.SetText(_titles[position]);
        }
    }
}
