using System;

namespace Bellalin.Mobile.Models.MyDrive
{
    /// <summary>
    /// A driving event recorded on a journey (harsh braking, speeding, ...).
    /// </summary>
    public class Event
    {
        public Event(EventType type, DateTime time, Point location, EventSeverity severity)
        {
            Type = type;
            Time = time;
            Location = location;
            Severity = severity;
        }

        public EventType Type { get; }

        public DateTime Time { get; }

        public Point Location { get; }

        public EventSeverity Severity { get; }
    }
}
