using System;
using System.Linq;
using Bellalin.Mobile.Components.Droid;

namespace Bellalin.Mobile.Components.Notifications.Droid
{
    /// <summary>
    /// Local notifications are posted to the device's notification area, which the host prints as
    /// a log line; tapping one is the host's `push` command (the launcher with its data).
    /// </summary>
    public class DroidNotificationGenerator : INotificationGenerator
    {
        public void SendLocalNotification(LocalNotification notification)
        {
            if (notification == null) throw new ArgumentNullException(nameof(notification));
            var data = notification.Data == null || notification.Data.Count == 0
                ? string.Empty
                : " {" + string.Join(", ", notification.Data.Select(p => p.Key + "=" + p.Value)) + "}";
            AndroidApp.Log("Notification", notification.Title + ": " + notification.Message + data);
        }
    }

    /// <summary>Whether the user lets the app post notifications (no setting blocks them on this device).</summary>
    public class DroidDeviceNotificationSettingsComponent
    {
        public bool AreNotificationsEnabled() => true;
    }
}
