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
    }
}
