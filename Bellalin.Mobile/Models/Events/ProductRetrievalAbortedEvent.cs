/*
 * Names, by secure policy number, the product whose retrieval stopped.
 */
namespace Bellalin.Mobile.Models.Events
{
    public class ProductRetrievalAbortedEvent
    {
        public string SecurePolicyNumber { get; set; }
    }
}
