/*
 * Carries the identifier and name of a document to view as a PDF.
 */
namespace Bellalin.Mobile.ViewModels.Operations.Documents
{
    public class ViewDocumentPdfOperationModel
    {
        public string DocumentId { get; set; }

        public string DocumentName { get; set; }
    }
}
