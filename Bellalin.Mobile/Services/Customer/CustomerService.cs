/*
 * Fetches the signed-in customer's records over the API. JSON replies go through Get, which reads
 * the reply as a raw JToken, passes any error straight on, and only then converts the JSON into
 * the requested model with ServiceModelReader and its "$type" handling.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.PlatformAccount;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Services.Http;
using Newtonsoft.Json.Linq;
using CustomerModel = Bellalin.Mobile.Models.Customer.Customer;
using PolicyDocument = Bellalin.Mobile.Models.Customer.PolicyDocument;

namespace Bellalin.Mobile.Services.Customer
{
    public class CustomerService : BaseHttpService, ICustomerService
    {
        public CustomerService(IHttpServiceClient http) : base(http)
        {
        }

        public Task<ServiceResult<CustomerModel>> GetCustomer() => Get<CustomerModel>("api/customer");

        public Task<ServiceResult<Product>> GetProduct(string policyNumber) =>
            Get<Product>("api/products/" + Escape(policyNumber));

        public Task<ServiceResult<T>> GetGroupAccount<T>(string accountNumber) where T : GroupAccount =>
            Get<T>("api/group-accounts/" + Escape(accountNumber));

        public Task<ServiceResult<PlatformAccounts>> GetPlatformAccounts() => Get<PlatformAccounts>("api/platform-accounts");

        public Task<ServiceResult<IList<PolicyDocument>>> GetDocuments(string policyNumber) =>
            Get<IList<PolicyDocument>>("api/products/" + Escape(policyNumber) + "/documents");

        /// <summary>
        /// Goes straight to the client instead of through Get, so the file's bytes reach the caller
        /// as they came rather than being parsed as JSON.
        /// </summary>
        public Task<ServiceResult<byte[]>> GetDocument(string documentId) =>
            Http.GetAsync<byte[]>("api/documents/" + Escape(documentId));

        private async Task<ServiceResult<T>> Get<T>(string path)
        {
            var answer = await Http.GetAsync<JToken>(path).ConfigureAwait(false);
            if (answer.Error != null)
            {
                return new ServiceResult<T>(answer.Error);
            }

            return new ServiceResult<T>(ServiceModelReader.Read<T>(answer.ResultData));
        }

        /// <summary>
        /// Percent-encodes one path segment, so "AB/12" becomes "AB%2F12" and cannot add a segment;
        /// null becomes empty, leaving the path ending at its separator.
        /// </summary>
        private static string Escape(string value) => Uri.EscapeDataString(value ?? string.Empty);
    }
}
