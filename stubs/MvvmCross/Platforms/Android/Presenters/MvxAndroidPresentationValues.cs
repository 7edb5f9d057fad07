// Stand-in of MvvmCross (small working replacement): the presentation values the Android presenter understands.
namespace MvvmCross.Platforms.Android.Presenters
{
    /// <summary>
    /// Keys and values of MvxViewModelRequest.PresentationValues that the Android presenter acts
    /// on. They are the ones the app framework's navigator writes (Bellalin.Mobile's
    /// NavigationPresentationValues, same strings), so a request carries how to show the screen:
    /// Push (default: a new activity on top), Root (the new activity starts a fresh task: every
    /// other activity is closed: Intent flags NewTask|ClearTask), Modal and Overlay (a new activity
    /// on top; a dialog fragment view shows as a dialog), PushAndPop (a new activity on top, then
    /// the one that was on top finishes).
    /// </summary>
    public static class MvxAndroidPresentationValues
    {
        public const string ModeKey = "Bellalin.NavigationMode";
        public const string AddNavigationStackKey = "Bellalin.AddNavigationStack";

        public const string PushMode = "Push";
        public const string RootMode = "Root";
        public const string ModalMode = "Modal";
        public const string OverlayMode = "Overlay";
        public const string PushAndPopMode = "PushAndPop";
    }
}
