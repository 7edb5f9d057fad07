namespace Bellalin.Mobile.Presentation.Droid.Elements
{
    /// <summary>
    /// Slots of ElementBasedViewControls.ElementsHolders by screen area.
    /// </summary>
    public enum ElementArea
    {
        Body = 0,
        Actions = 1,
    }
}
