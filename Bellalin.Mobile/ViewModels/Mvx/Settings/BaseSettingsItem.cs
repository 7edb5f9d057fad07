namespace Bellalin.Mobile.ViewModels.Mvx.Settings
{
    /// <summary>
    /// One row of a settings list. When PromptMessage is set, tapping asks the user to confirm it
    /// first.
    /// </summary>
    public abstract class BaseSettingsItem
    {
        public string DisplayText { get; set; }

        public string AccessibilityIdentifier { get; set; }

        public string PromptMessage { get; set; }
    }
}
