using System.Threading.Tasks;

namespace Bellalin.Mobile.Behaviors.Notifications
{
    public interface INotificationsBehavior
    {
        /// <summary>
        /// Whether the user has not yet been asked about push notifications.
        /// </summary>
        Task<bool> ShouldPromptUserForNotifications();

        /// <summary>
        /// Registers this device for the signed-in user's push notifications.
        /// </summary>
        void RegisterUserForNotifications();
    }
}
