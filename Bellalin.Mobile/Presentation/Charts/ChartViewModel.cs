using System.Collections.Generic;

namespace Bellalin.Mobile.Presentation.Charts
{
    /// <summary>
    /// Data of a pie chart: one entry per slice.
    /// </summary>
    public class ChartViewModel
    {
        public ChartViewModel(IList<ChartEntry> entries)
        {
            Entries = entries ?? new List<ChartEntry>();
        }

        public IList<ChartEntry> Entries { get; }
    }
}
