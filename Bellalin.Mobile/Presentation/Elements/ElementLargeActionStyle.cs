namespace Bellalin.Mobile.Presentation.Elements
{
    public enum ElementLargeActionStyle
    {
        Default,
        RightArrow,
    }
}
