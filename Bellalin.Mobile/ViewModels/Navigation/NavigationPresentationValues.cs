namespace Bellalin.Mobile.ViewModels.Navigation
{
    /// <summary>
    /// The presentation values that SimpleNavigator puts in the MvvmCross presentation bundle, for
    /// the platform presenter to read: how to show the new screen.
    /// </summary>
    public static class NavigationPresentationValues
    {
        /// <summary>Key of the presentation mode; its value is one of the *Mode constants.</summary>
        public const string ModeKey = "Bellalin.NavigationMode";

        /// <summary>Key whose value "true" asks for a modal with its own navigation stack.</summary>
        public const string AddNavigationStackKey = "Bellalin.AddNavigationStack";

        public const string PushMode = "Push";
        public const string RootMode = "Root";
        public const string ModalMode = "Modal";
        public const string OverlayMode = "Overlay";

        /// <summary>Push the new screen and close the one that was current.</summary>
        public const string PushAndPopMode = "PushAndPop";
    }
}
