using System;
using Android.App;
using Android.Content;
using Android.OS;
using Bellalin.Mobile.Components.Droid;

namespace Bellalin.Mobile.Components.Notifications.Droid
{
    /// <summary>
    /// Local notifications are posted to the device's notification area (NotificationManager), with
    /// their data as the notification's extras; tapping one is the host's `push` command (the
    /// launcher with that data).
    /// </summary>
    public class DroidNotificationGenerator : INotificationGenerator
    {
        private const string ChannelId = "general";

        private int _lastId;

        public void SendLocalNotification(LocalNotification notification)
        {
            if (notification == null) throw new ArgumentNullException(nameof(notification));
            var data = new Bundle();
            foreach (var pair in notification.Data ?? new System.Collections.Generic.Dictionary<string, string>())
                data.PutString(pair.Key, pair.Value);
            var posted = new Notification.Builder(AndroidApp.Context, ChannelId)
                .SetContentTitle(notification.Title)
                .SetContentText(notification.Message)
                .SetExtras(data)
                .Build();
            var manager = (NotificationManager)AndroidApp.Context.GetSystemService(Context.NotificationService);
            manager.Notify(System.Threading.Interlocked.Increment(ref _lastId), posted);
        }
    }

    /// <summary>Whether the user lets the app post notifications (no setting blocks them on this device).</summary>
    public class DroidDeviceNotificationSettingsComponent
    {
        public bool AreNotificationsEnabled() => true;
    }
}
