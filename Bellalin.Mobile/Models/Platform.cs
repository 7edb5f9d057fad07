namespace Bellalin.Mobile.Models
{
    public enum Platform
    {
        Unknown,
        Android,
        iOS,
        // Other spellings of iOS used by callers.
        Ios = iOS,
        Apple = iOS
    }
}
