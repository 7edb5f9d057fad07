/*
 * Retrieval states a PolicyDocuments value reports; NotAttempted is the zero value, so a new
 * PolicyDocuments starts in it.
 */
namespace Bellalin.Mobile.Behaviors.Documents
{
    public enum PolicyDocumentRetrievalStatus
    {
        NotAttempted,
        Success,
        Failed
    }
}
