// Stand-in of android.app.Notification and NotificationManager (host stand-in, plain): nothing is
// drawn; a notification the app posts is raised to the host (NotificationManager.Posted), which
// prints it. Tapping one is the host's `push` command (the launcher with its data).
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/Notification", DoNotGenerateAcw = true)]
    public class Notification : Java.Lang.Object
    {
        Notification()
        {
        }

        public string Title { get; private set; }

        public string Text { get; private set; }

        public Bundle Extras { get; private set; } = new Bundle();

        [Register("android/app/Notification$Builder", DoNotGenerateAcw = true)]
        public class Builder : Java.Lang.Object
        {
            readonly Notification notification = new Notification();

            public Builder(Context context, string channelId)
            {
            }

            public Builder SetContentTitle(string title)
            {
                notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                notification.Text = text;
                return this;
            }

            public Builder SetExtras(Bundle extras)
            {
                notification.Extras = extras ?? new Bundle();
                return this;
            }

            public Notification Build() => notification;
        }
    }

    [Register("android/app/NotificationManager", DoNotGenerateAcw = true)]
    public class NotificationManager : Java.Lang.Object
    {
        /// <summary>Raised for each notification posted (stand-in addition: the host's hook).</summary>
        public event Action<int, Notification> Posted;

        public void Notify(int id, Notification notification) => Posted?.Invoke(id, notification);
    }
}
