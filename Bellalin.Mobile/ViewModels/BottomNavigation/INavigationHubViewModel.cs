using System.Collections.Generic;

namespace Bellalin.Mobile.ViewModels.BottomNavigation
{
    /// <summary>
    /// The view model of a bottom navigation hub: the pages it offers, in order, and which one is
    /// shown. Each page is its own view model (shown as a fragment by the platform's hub view).
    /// </summary>
    public interface INavigationHubViewModel
    {
        IList<NavigationHubTab> Tabs { get; }

        /// <summary>The index in Tabs of the page shown; the hub view sets it when the user picks a tab.</summary>
        int SelectedTabIndex { get; set; }
    }
}
