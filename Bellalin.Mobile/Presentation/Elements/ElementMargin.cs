namespace Bellalin.Mobile.Presentation.Elements
{
    public enum ElementMargin
    {
        None,
        Small,
        Medium,
        Large,
        Large2X,
    }
}
