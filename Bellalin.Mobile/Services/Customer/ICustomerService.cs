using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.PlatformAccount;
using Bellalin.Mobile.Models.Products;
using CustomerModel = Bellalin.Mobile.Models.Customer.Customer;
using PolicyDocument = Bellalin.Mobile.Models.Customer.PolicyDocument;

namespace Bellalin.Mobile.Services.Customer
{
    /// <summary>
    /// The signed-in customer's record on the insurer's servers.
    /// </summary>
    public interface ICustomerService
    {
        /// <summary>The customer with a summary of each product (IsLoadingCompleted false) and their accounts.</summary>
        Task<ServiceResult<CustomerModel>> GetCustomer();

        /// <summary>The full details of a product (by policy number or secure policy number).</summary>
        Task<ServiceResult<Product>> GetProduct(string policyNumber);

        /// <summary>A group account's details, read as the model type of the list it is in (GroupAccount or NorravoGroupAccount).</summary>
        Task<ServiceResult<T>> GetGroupAccount<T>(string accountNumber) where T : GroupAccount;

        Task<ServiceResult<PlatformAccounts>> GetPlatformAccounts();

        /// <summary>The documents of a policy, the most recent first.</summary>
        Task<ServiceResult<IList<PolicyDocument>>> GetDocuments(string policyNumber);

        /// <summary>One document's file (a PDF).</summary>
        Task<ServiceResult<byte[]>> GetDocument(string documentId);
    }
}
