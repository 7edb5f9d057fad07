using System;

namespace Bellalin.Mobile.ViewModels.Mvx.Settings
{
    /// <summary>
    /// A settings row that opens the screen of a view model type when tapped.
    /// </summary>
    public class NavigationSettingsItem : BaseSettingsItem
    {
        public Type ViewModelToNavigateTo { get; set; }
    }
}
