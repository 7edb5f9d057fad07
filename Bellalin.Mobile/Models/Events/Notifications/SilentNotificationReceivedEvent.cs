using System.Collections.Generic;

namespace Bellalin.Mobile.Models.Events.Notifications
{
    /// <summary>
    /// A push notification received without being shown: its payload and, when it carries one, its "type" (null otherwise).
    /// </summary>
    public class SilentNotificationReceivedEvent
    {
        public SilentNotificationReceivedEvent(IDictionary<string, string> metadata, string eventType = null)
        {
            Metadata = metadata;
            EventType = eventType;
        }

        public IDictionary<string, string> Metadata { get; }

        public string EventType { get; }
    }
}
