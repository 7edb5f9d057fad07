/*
 * Names the group account number whose retrieval failed; no error details.
 */
namespace Bellalin.Mobile.Models.Events
{
    public class GroupAccountRetrievalFailedEvent
    {
        public string GroupAccountNumber { get; set; }
    }
}
