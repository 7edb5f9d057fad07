using System.Collections.Generic;

namespace Bellalin.Mobile.Presentation.Charts
{
    /// <summary>
    /// Data of an area chart over time, points in date order.
    /// </summary>
    public class AreaChartViewModel
    {
        public AreaChartViewModel(IList<AreaChartPoint> points)
        {
            Points = points ?? new List<AreaChartPoint>();
        }

        public IList<AreaChartPoint> Points { get; }
    }
}
