/*
 * Shared set of toolbar style presets built from app colour resources. The constructor takes three
 * colours followed by optional flags and a drawable. Each entry is a public static field that is
 * not readonly, so any reassignment changes the style for every later reader.
 */
using Bellalin.Mobile.Presentation.Droid.Style;

namespace SolsaVia.Droid.Views.Styling
{
    public static class ToolbarStyles
    {
        public static ToolbarStyle Default = new ToolbarStyle(
            Resource.Color.BrandDark,
            Resource.Color.BackgroundWhite,
            Resource.Color.BackgroundWhite,
            false,
            true);

        /// <summary>
        /// Same as Default except for the fourth argument, which is true here.
        /// </summary>
        public static ToolbarStyle DefaultWithUp = new ToolbarStyle(
            Resource.Color.BrandDark,
            Resource.Color.BackgroundWhite,
            Resource.Color.BackgroundWhite,
            true,
            true);

        /// <summary>
        /// Same arguments as Default, plus a drawable as the sixth argument.
        /// </summary>
        public static ToolbarStyle Logo = new ToolbarStyle(
            Resource.Color.BrandDark,
            Resource.Color.BackgroundWhite,
            Resource.Color.BackgroundWhite,
            false,
            true,
            Resource.Drawable.logo_orange);

        /// <summary>
        /// Passes only one flag, so any later constructor parameters keep their defaults.
        /// </summary>
        public static ToolbarStyle Light = new ToolbarStyle(
            Resource.Color.BackgroundLight,
            Resource.Color.BackgroundWhite,
            Resource.Color.BackgroundWhite,
            true);

        /// <summary>
        /// Takes its first colour from the Android platform resources rather than the app's own. No
        /// flags are passed.
        /// </summary>
        public static ToolbarStyle PhotoVerification = new ToolbarStyle(
            Android.Resource.Color.White,
            Resource.Color.BackgroundGrey,
            Resource.Color.BackgroundWhite);

        public static ToolbarStyle Grey = new ToolbarStyle(
            Resource.Color.BackgroundDarkGrey,
            Resource.Color.BackgroundGrey,
            Resource.Color.BackgroundWhite);

        /// <summary>
        /// Uses one variant colour for both the second and the third argument, as the Secondary
        /// styles do with their brand colour.
        /// </summary>
        public static ToolbarStyle Dark = new ToolbarStyle(
            Resource.Color.BrandMidnight,
            Resource.Color.BrandMidnightVariant,
            Resource.Color.BrandMidnightVariant,
            true);

        public static ToolbarStyle Secondary = new ToolbarStyle(
            Resource.Color.BackgroundWhite,
            Resource.Color.BrandOrange,
            Resource.Color.BrandOrange,
            false,
            true);

        /// <summary>
        /// Differs from Secondary only in the fourth argument.
        /// </summary>
        public static ToolbarStyle SecondaryWithUp = new ToolbarStyle(
            Resource.Color.BackgroundWhite,
            Resource.Color.BrandOrange,
            Resource.Color.BrandOrange,
            true,
            true);

        /// <summary>
        /// Like Secondary, but the fifth argument is left at its default instead of true.
        /// </summary>
        public static ToolbarStyle SecondaryRootCollapsable = new ToolbarStyle(
            Resource.Color.BackgroundWhite,
            Resource.Color.BrandOrange,
            Resource.Color.BrandOrange,
            false);
    }
}
