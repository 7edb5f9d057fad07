using System.Threading.Tasks;
using Bellalin.Mobile.Models.Results;
using CustomerModel = Bellalin.Mobile.Models.Customer.Customer;

namespace Bellalin.Mobile.Behaviors.Customer
{
    public interface ICustomerRetrievalBehavior
    {
        /// <summary>
        /// Fetches the signed-in customer, stores it (IBasicRepository&lt;Customer&gt;) and publishes
        /// CustomerRetrievalSuccessEvent, which starts the customer-data syncs; on failure publishes
        /// CustomerRetrievalErrorEvent and returns the error.
        /// </summary>
        Task<Result<CustomerModel>> RetrieveCustomer();
    }
}
