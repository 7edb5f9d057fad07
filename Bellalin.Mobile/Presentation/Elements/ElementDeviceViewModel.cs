namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// One registered device in the device management list (job 21).
    /// </summary>
    public class ElementDeviceViewModel : ElementViewModel
    {
    }
}
