namespace Bellalin.Mobile.Presentation.Elements
{
    public enum TimelineStyle
    {
        Default,
        Centered,
    }
}
