using System;

namespace Bellalin.Mobile.ViewModels.Binding
{
    /// <summary>Runs Action each time SourceObject raises its event EventName (e.g. a view's Click).</summary>
    public class EventToActionBindingDescription
    {
        public object SourceObject { get; set; }

        public string EventName { get; set; }

        public Action Action { get; set; }
    }
}
