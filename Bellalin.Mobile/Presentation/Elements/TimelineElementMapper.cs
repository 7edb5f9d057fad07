using System;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// Labels are the dates as "d MMM yyyy"; progress is the share of the days between start and end
    /// that have passed today, held between 0 and 1.
    /// </summary>
    public class TimelineElementMapper : ITimelineElementMapper
    {
        private const string DateLabelFormat = "d MMM yyyy";

        public ElementTimelineViewModel GetTimelineElement(DateTime start, DateTime end)
        {
            var totalDays = (end.Date - start.Date).TotalDays;
            var daysPassed = (DateTime.Today - start.Date).TotalDays;
            var progress = totalDays <= 0
                ? (daysPassed >= 0 ? 1f : 0f)
                : (float)Math.Max(0d, Math.Min(1d, daysPassed / totalDays));

            return new ElementTimelineViewModel(start.ToString(DateLabelFormat), end.ToString(DateLabelFormat), progress);
        }
    }
}
