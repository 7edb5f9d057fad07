using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Repositories;

namespace Bellalin.Mobile.Behaviors.Notifications
{
    /// <summary>
    /// Push notifications of the signed-in user. The start-up prompt asks once (the start-up
    /// behaviour sets UserActivity.NotificationsPermissionShown when it has been shown).
    /// </summary>
    public class NotificationsBehavior : INotificationsBehavior
    {
        private readonly IBasicRepository<UserActivity> _userActivityRepository;

        public NotificationsBehavior(IBasicRepository<UserActivity> userActivityRepository)
        {
            _userActivityRepository = userActivityRepository;
        }

        public async Task<bool> ShouldPromptUserForNotifications()
        {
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
