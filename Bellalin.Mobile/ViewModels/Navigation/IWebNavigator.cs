namespace Bellalin.Mobile.ViewModels.Navigation
{
    /// <summary>
    /// Opens web addresses; the platform implements it.
    /// </summary>
    public interface IWebNavigator
    {
        /// <summary>Opens the address in the app's own web view.</summary>
        void OpenUrlInternally(string url);

        /// <summary>Opens the address in the device's browser.</summary>
        void OpenUrlExternally(string url);

        /// <summary>Opens an address meant for another app (or the store page when it is not installed).</summary>
        void OpenAppUrlExternally(string url);
    }
}
