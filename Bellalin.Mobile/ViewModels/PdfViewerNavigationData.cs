namespace Bellalin.Mobile.ViewModels
{
    /// <summary>
    /// Opens a document in the PDF viewer: its id (or address) and the name shown.
    /// </summary>
    public class PdfViewerNavigationData
    {
        public string DocumentId { get; set; }

        public string DocumentName { get; set; }
    }
}
