using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Repositories;

namespace Bellalin.Mobile.Behaviors.Notifications
{
    /// <summary>
    /// Push notifications of the signed-in user. The start-up prompt asks once (the start-up
    /// behaviour sets UserActivity.NotificationsPermissionShown when it has been shown), and only
    /// on iOS, where the system asks the user before an app may show notifications; Android grants
    /// them with the app, so it has no such step (and no push onboarding view).
    /// </summary>
    public class NotificationsBehavior : INotificationsBehavior
    {
        private readonly IBasicRepository<UserActivity> _userActivityRepository;
        private readonly IDeviceInfo _deviceInfo;

        public NotificationsBehavior(IBasicRepository<UserActivity> userActivityRepository, IDeviceInfo deviceInfo)
        {
            _userActivityRepository = userActivityRepository;
            _deviceInfo = deviceInfo;
        }

        public async Task<bool> ShouldPromptUserForNotifications()
        {
            if (_deviceInfo.Platform != Platform.iOS)
            {
                return false;
            }

            var userActivity = await _userActivityRepository.Get<UserActivity>();
            return userActivity != null && !userActivity.NotificationsPermissionShown;
        }

        public void RegisterUserForNotifications()
        {
            // Registering needs the device's push token from the platform's push service; no
            // push service (Firebase) runs on this device, so there is nothing to register with.
            Logger.Log("No push service on this device: the user is not registered for push notifications", nameof(NotificationsBehavior));
        }
    }
}
