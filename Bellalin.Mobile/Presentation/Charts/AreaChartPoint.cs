using System;

namespace Bellalin.Mobile.Presentation.Charts
{
    public class AreaChartPoint
    {
        public AreaChartPoint(DateTime date, decimal value, string label = null)
        {
            Date = date;
            Value = value;
            Label = label;
        }

        public DateTime Date { get; }

        public decimal Value { get; }

        /// <summary>
        /// Text shown for the point, for example its formatted value; null when the view formats it.
        /// </summary>
        public string Label { get; }
    }
}
