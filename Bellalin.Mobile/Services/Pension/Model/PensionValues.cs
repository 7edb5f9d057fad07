using System.Collections.Generic;

namespace Bellalin.Mobile.Services.Pension.Model
{
    /// <summary>
    /// A pension's value over time, month by month (the pension chart).
    /// </summary>
    public class PensionValues
    {
        public IList<MonthlyValueChange> MonthlyValueChange { get; set; }
    }
}
