namespace Bellalin.Mobile.Views.Droid.Mvx.BottomNavigation
{
    /// <summary>
    /// A page of the bottom navigation hub (Home, Explore, Profile, Help, More): it says how the
    /// hub's toolbar looks while it is shown.
    /// </summary>
    public interface INavigationHubFragment
    {
        ToolbarConfiguration ToolbarConfig { get; }
    }
}
