using System.Collections.Generic;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// Opening hours as rows of days (key) and times (value), in the given order.
    /// </summary>
    public class ElementOpenHoursViewModel : ElementViewModel
    {
        public ElementOpenHoursViewModel(IList<KeyValuePair<string, string>> openHours, ElementMargins? margins = null)
            : base(margins)
        {
            OpenHours = openHours ?? new List<KeyValuePair<string, string>>();
        }

        public IList<KeyValuePair<string, string>> OpenHours { get; }
    }
}
