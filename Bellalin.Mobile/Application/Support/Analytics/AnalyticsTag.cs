using System.Collections.Generic;

namespace Bellalin.Mobile.Application.Support.Analytics
{
    /// <summary>
    /// What an interpreter makes of an event: the action tag to report and its context data.
    /// </summary>
    public class AnalyticsTag
    {
        public string Name { get; set; }

        public IDictionary<string, object> ContextData { get; set; }
    }
}
