using System.Collections.Generic;

namespace Bellalin.Mobile.Application.Support.Configuration
{
    /// <summary>
    /// When a background behaviour runs; one section per behaviour, registered under the section
    /// name (e.g. "ProductsSyncBackgroundBehavior").
    /// </summary>
    public class BackgroundBehaviorTriggerConfiguration
    {
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// The least time between two runs.
        /// </summary>
        public int MinimumIntervalSeconds { get; set; }

        /// <summary>
        /// Names of the view models whose appearance also triggers a run.
        /// </summary>
        public IList<string> TriggerViewModels { get; set; }
    }
}
