namespace Bellalin.Mobile.Presentation.Tooltip
{
    /// <summary>
    /// What a tooltip says: an optional title and its text.
    /// </summary>
    public class Tooltip
    {
        public string Title { get; set; }

        public string Text { get; set; }
    }
}
