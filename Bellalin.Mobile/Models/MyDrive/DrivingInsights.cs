/*
 * Holds driving insights in a list that starts empty, not null.
 */
using System.Collections.Generic;

namespace Bellalin.Mobile.Models.MyDrive
{
    public class DrivingInsights
    {
        public IList<Insight> Insights { get; set; } = new List<Insight>();
    }
}
