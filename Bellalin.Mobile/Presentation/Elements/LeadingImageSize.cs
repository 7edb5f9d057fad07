namespace Bellalin.Mobile.Presentation.Elements
{
    public enum LeadingImageSize
    {
        Default,
        Large,
    }
}
