using System;
using System.Collections.Generic;

namespace Bellalin.Mobile.Application.Support.Analytics
{
    /// <summary>
    /// One report as it goes to the platform: the tag and the context data (session data merged
    /// with the report's own, values as invariant-culture strings).
    /// </summary>
    public class AnalyticsHit
    {
        public AnalyticsHit(AnalyticsHitType type, string name, IDictionary<string, string> contextData, DateTimeOffset timestamp)
        {
            Type = type;
            Name = name;
            ContextData = contextData;
            Timestamp = timestamp;
        }

        public AnalyticsHitType Type { get; }

        public string Name { get; }

        public IDictionary<string, string> ContextData { get; }

        public DateTimeOffset Timestamp { get; }
    }
}
