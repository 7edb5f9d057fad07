using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.BottomNavigation;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Explore;
using SolsaVia.Core.ViewModels.Profile;
using SolsaVia.Core.ViewModels.Settings;
using SolsaVia.Core.ViewModels.Support;

namespace SolsaVia.Core.ViewModels.BottomNavigation
{
    /// <summary>
    /// The signed-in root screen that hosts the Home, Explore, Profile, Help and More tabs. Each
    /// tab is a fragment with its own view model (HomeViewModel, ExploreViewModel, ...), so the hub
    /// itself holds no screen state beyond which tab is shown; Home is shown first.
    /// </summary>
    public class AppNavigationHubViewModel : BaseSolsaViaViewModel, INavigationHubViewModel
    {
        public const string HomeTabName = "Home";
        public const string ExploreTabName = "Explore";
        public const string ProfileTabName = "Profile";
        public const string HelpTabName = "Help";
        public const string MoreTabName = "More";

        private int _selectedTabIndex;

        public AppNavigationHubViewModel(IAnalyticsTracker analyticsTracker) : base(analyticsTracker)
        {
            // Home has no view title of its own: the navigation item's label is used.
            Tabs = new List<NavigationHubTab>
            {
                new NavigationHubTab(HomeTabName, null, typeof(HomeViewModel)),
                new NavigationHubTab(ExploreTabName, ViewTitleStrings.ExploreTitle, typeof(ExploreViewModel)),
                new NavigationHubTab(ProfileTabName, ViewTitleStrings.ProfileTitle, typeof(ProfileViewModel)),
                new NavigationHubTab(HelpTabName, ViewTitleStrings.HelpTitle, typeof(AppHelpViewModel)),
                new NavigationHubTab(MoreTabName, ViewTitleStrings.MoreTitle, typeof(MoreViewModel))
            };
        }

        public IList<NavigationHubTab> Tabs { get; }

        public int SelectedTabIndex
        {
            get => _selectedTabIndex;
            set
            {
                if (value < 0 || value >= Tabs.Count || value == _selectedTabIndex)
                    return;

                _selectedTabIndex = value;
                RaisePropertyChanged(nameof(SelectedTabIndex));
            }
        }
    }
}
