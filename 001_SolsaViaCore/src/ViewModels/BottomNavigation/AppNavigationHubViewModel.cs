using Bellalin.Mobile.Application.Support.Analytics;

namespace SolsaVia.Core.ViewModels.BottomNavigation
{
    /// <summary>
    /// The signed-in root screen that hosts the Home, Explore, Profile, Help and More tabs. Each
    /// tab is a fragment with its own view model (HomeViewModel, ExploreViewModel, ...), so the hub
    /// itself holds no screen state.
    /// </summary>
    public class AppNavigationHubViewModel : BaseSolsaViaViewModel
    {
        public AppNavigationHubViewModel(IAnalyticsTracker analyticsTracker) : base(analyticsTracker)
        {
        }
    }
}
