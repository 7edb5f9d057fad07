using Bellalin.Mobile.Models.Apps;

namespace Bellalin.Mobile.Services.AppStore
{
    /// <summary>
    /// Opens the store page of one of the insurer's apps.
    /// </summary>
    public interface IAppStoreService
    {
        /// <summary>
        /// To install another app.
        /// </summary>
        void StartAppInstallJourney(MobileApp app);

        /// <summary>
        /// To update this app.
        /// </summary>
        void StartAppStoreJourney(MobileApp app);

        /// <summary>
        /// Whether the store offers a newer version of the app than the one installed.
        /// </summary>
        bool IsUpdateAvailable(MobileApp app);
    }
}
