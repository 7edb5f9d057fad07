using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Components.Location.Droid
{
    /// <summary>Android's settings call the background location option "Allow all the time".</summary>
    public class DroidLocationOptionNameProvider : ILocationOptionNameProvider
    {
        public string GetBackgroundPermissionOptionLabel() => "Allow all the time";
    }
}
