namespace Bellalin.Mobile.Views.Droid.Mvx.BottomNavigation
{
    /// <summary>How the navigation hub's toolbar looks for a page.</summary>
    public enum ToolbarTheme
    {
        /// <summary>Primary colours, with the title.</summary>
        Primary,

        /// <summary>White, with the title.</summary>
        White,

        /// <summary>No title (the page draws its own header).</summary>
        NoTitle
    }

    /// <summary>The hub's toolbar for a page: its theme and title.</summary>
    public class ToolbarConfiguration
    {
        public ToolbarConfiguration(ToolbarTheme theme, string title = null)
        {
            Theme = theme;
            Title = theme == ToolbarTheme.NoTitle ? null : title;
        }

        public ToolbarTheme Theme { get; }

        public string Title { get; }

        public bool ShowsTitle => Theme != ToolbarTheme.NoTitle;
    }
}
