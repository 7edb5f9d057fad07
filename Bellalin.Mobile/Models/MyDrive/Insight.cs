using System.Collections.Generic;

namespace Bellalin.Mobile.Models.MyDrive
{
    /// <summary>
    /// Advice content about one driving behaviour.
    /// </summary>
    public class Insight
    {
        public InsightType Type { get; set; }

        public string Title { get; set; }

        public IList<InsightDetail> Details { get; set; } = new List<InsightDetail>();
    }
}
