namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// Names the date input of a change-date form; screens use nameof(ChangeDateElementInput) as the
    /// input element's DataContext.
    /// </summary>
    public static class ChangeDateElementInput
    {
    }
}
