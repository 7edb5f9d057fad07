/*
 * Takes a LocalNotification and shows it as a local notification.
 */
namespace Bellalin.Mobile.Components.Notifications
{
    public interface INotificationGenerator
    {
        void SendLocalNotification(LocalNotification notification);
    }
}
