namespace Bellalin.Mobile.ViewModels.DisplayData.Documents
{
    /// <summary>
    /// A row of the documents list; ShowDivider draws the line under it (false on the last row).
    /// </summary>
    public class PreviousYearDocumentItemDisplayData : BaseTappableDisplayData
    {
        public PreviousYearDocumentItemDisplayData(string title, bool showDivider)
        {
            Title = title;
            ShowDivider = showDivider;
        }

        public string Title { get; }

        public bool ShowDivider { get; }
    }
}
