namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// One registered device in the device management list: its name, whether it is this
    /// device, and when it was last used.
    /// </summary>
    public class ElementDeviceViewModel : ElementViewModel
    {
        public ElementDeviceViewModel(string name, string status, string lastUsed)
        {
            Name = name;
            Status = status;
            LastUsed = lastUsed;
        }

        public string Name { get; }

        public string Status { get; }

        public string LastUsed { get; }
    }
}
