namespace Bellalin.Mobile.Presentation.Droid.Style
{
    /// <summary>
    /// How a screen's toolbar looks: colour resources for the title/icons, the toolbar
    /// background and the status bar, whether it shows the up arrow, whether it shows the
    /// title, and an optional logo drawable resource shown instead of the title (0 = none).
    /// </summary>
    public class ToolbarStyle
    {
        public ToolbarStyle(int foregroundColorResource,
            int backgroundColorResource,
            int statusBarColorResource,
            bool showUpButton = false,
            bool showTitle = true,
            int logoDrawableResource = 0)
        {
            ForegroundColorResource = foregroundColorResource;
            BackgroundColorResource = backgroundColorResource;
            StatusBarColorResource = statusBarColorResource;
            ShowUpButton = showUpButton;
            ShowTitle = showTitle;
            LogoDrawableResource = logoDrawableResource;
        }

        public int ForegroundColorResource { get; }

        public int BackgroundColorResource { get; }

        public int StatusBarColorResource { get; }

        public bool ShowUpButton { get; }

        public bool ShowTitle { get; }

        public int LogoDrawableResource { get; }

        public bool HasLogo => LogoDrawableResource != 0;
    }
}
