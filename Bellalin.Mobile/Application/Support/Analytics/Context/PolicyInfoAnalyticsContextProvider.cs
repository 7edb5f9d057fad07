/*
 * Writes the customer's policy count and product types into the analytics session data on each
 * customer retrieval event. The base class removes both keys at logout, and this class also
 * removes them when the event carries no product list.
 */
using System;
using System.Linq;
using Bellalin.Mobile.Application.Support.Analytics.Session;
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Context
{
    /// <summary>
    /// How many policies the signed-in customer holds and of which product types (distinct,
    /// sorted, comma-separated), from each customer retrieval until logout.
    /// </summary>
    public class PolicyInfoAnalyticsContextProvider : EventAnalyticsContextProvider<CustomerRetrievalSuccessEvent>
    {
        private const string ProductTypeSeparator = ",";

        public PolicyInfoAnalyticsContextProvider(ISessionDataStore sessionDataStore)
            : base(sessionDataStore, TagResources.ContextKeys.PolicyCountKey, TagResources.ContextKeys.ProductTypesKey)
        {
        }

        protected override void OnEvent(CustomerRetrievalSuccessEvent customerRetrievalSuccessEvent)
        {
            var products = customerRetrievalSuccessEvent?.Customer?.Products;

            if (products == null)
            {
                RemoveData();
                return;
            }

            // Example: products typed "Pension", null, "Bond" and "Pension" give "Bond,Pension".
            // Null products and empty types are skipped, and each duplicate is kept once, in
            // ordinal order.
            var productTypes = products
                .Where(product => product != null && !string.IsNullOrEmpty(product.ProductType))
                .Select(product => product.ProductType)
                .Distinct(StringComparer.Ordinal)
                .OrderBy(productType => productType, StringComparer.Ordinal);

            // The count is taken from the whole list, so untyped and null entries still count; the
            // example above stores 4. If no product has a type, the types key holds an empty
            // string.
            SessionDataStore.AddData(TagResources.ContextKeys.PolicyCountKey, products.Count);
            SessionDataStore.AddData(TagResources.ContextKeys.ProductTypesKey, string.Join(ProductTypeSeparator, productTypes));
        }
    }
}
