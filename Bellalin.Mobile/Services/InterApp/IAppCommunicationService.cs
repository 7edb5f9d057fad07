using System.Collections.Generic;
using Bellalin.Mobile.Models.Apps;

namespace Bellalin.Mobile.Services.InterApp
{
    /// <summary>
    /// Which of the insurer's apps are installed on the device (the platform asks its package
    /// manager).
    /// </summary>
    public interface IAppCommunicationService
    {
        IEnumerable<MobileApp> FindInstalledApps();
    }
}
