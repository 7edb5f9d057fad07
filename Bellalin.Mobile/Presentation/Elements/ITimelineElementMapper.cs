using System;

namespace Bellalin.Mobile.Presentation.Elements
{
    public interface ITimelineElementMapper
    {
        /// <summary>
        /// A timeline from start to end labelled with both dates, with today's position as progress.
        /// </summary>
        ElementTimelineViewModel GetTimelineElement(DateTime start, DateTime end);
    }
}
