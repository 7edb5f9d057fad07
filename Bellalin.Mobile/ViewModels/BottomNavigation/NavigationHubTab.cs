using System;

namespace Bellalin.Mobile.ViewModels.BottomNavigation
{
    /// <summary>
    /// A page of a navigation hub. Name identifies it (the platform view matches it to its
    /// navigation item, e.g. "Home" to the item nav_hub_home); Title is the label shown.
    /// </summary>
    public class NavigationHubTab
    {
        public NavigationHubTab(string name, string title, Type viewModelType)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Title = title;
            ViewModelType = viewModelType ?? throw new ArgumentNullException(nameof(viewModelType));
        }

        public string Name { get; }

        public string Title { get; }

        public Type ViewModelType { get; }
    }
}
