using System.Collections.Generic;

namespace Bellalin.Mobile.Models.Events.Notifications
{
    /// <summary>
    /// A tapped push notification: its payload and, when it carries one, its "type" (null otherwise).
    /// </summary>
    public class PushNotificationClickedEvent
    {
        public PushNotificationClickedEvent(IDictionary<string, string> metadata, string eventType = null)
        {
            Metadata = metadata;
            EventType = eventType;
        }

        public IDictionary<string, string> Metadata { get; }

        public string EventType { get; }
    }
}
