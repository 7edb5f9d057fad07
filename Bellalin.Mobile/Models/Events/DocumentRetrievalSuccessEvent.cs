/*
 * Identifies the retrieved document by its id and display name.
 */
namespace Bellalin.Mobile.Models.Events
{
    public class DocumentRetrievalSuccessEvent
    {
        public string DocumentId { get; set; }

        public string DocumentName { get; set; }
    }
}
