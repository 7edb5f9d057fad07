/*
 * Carries the retrieved GroupAccount, null unless the sender sets it.
 */
using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.Models.Events
{
    public class GroupAccountRetrievalSuccessEvent
    {
        public GroupAccount GroupAccount { get; set; }
    }
}
