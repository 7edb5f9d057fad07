using System.Collections.Generic;

namespace Bellalin.Mobile.Components.Notifications
{
    /// <summary>
    /// A notification the app shows itself; Data comes back in the tap's NotificationData bundle.
    /// </summary>
    public class LocalNotification
    {
        public string Title { get; set; }

        public string Message { get; set; }

        public IDictionary<string, string> Data { get; set; }
    }
}
