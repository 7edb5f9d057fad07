/*
 * Carries the retrieved customer; Customer stays null unless a sender sets it.
 */
namespace Bellalin.Mobile.Models.Events
{
    public class CustomerRetrievalSuccessEvent
    {
        public Models.Customer.Customer Customer { get; set; }
    }
}
