using System;
using System.Linq;
using System.Reactive.Disposables;
using Bellalin.Mobile.Application.Support.Analytics.Session;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Context
{
    /// <summary>
    /// How many policies the signed-in customer holds and of which product types (distinct,
    /// sorted, comma-separated), from each customer retrieval until logout.
    /// </summary>
    public class PolicyInfoAnalyticsContextProvider : IAnalyticsContextProvider
    {
        private const string ProductTypeSeparator = ",";

        private readonly ISessionDataStore _sessionDataStore;

        public PolicyInfoAnalyticsContextProvider(ISessionDataStore sessionDataStore)
        {
            _sessionDataStore = sessionDataStore ?? throw new ArgumentNullException(nameof(sessionDataStore));
        }

        public IDisposable AttachToBus(IEventBus eventBus)
        {
            if (eventBus == null)
            {
                throw new ArgumentNullException(nameof(eventBus));
            }

            return new CompositeDisposable(
                eventBus.Connect<CustomerRetrievalSuccessEvent>(OnCustomerRetrieved),
                eventBus.Connect<LogoutSuccessEvent>(OnLogout));
        }

        private void OnCustomerRetrieved(CustomerRetrievalSuccessEvent customerRetrievalSuccessEvent)
        {
            var products = customerRetrievalSuccessEvent?.Customer?.Products;

            if (products == null)
            {
                RemovePolicyInfo();
                return;
            }

            var productTypes = products
                .Where(product => product != null && !string.IsNullOrEmpty(product.ProductType))
                .Select(product => product.ProductType)
                .Distinct(StringComparer.Ordinal)
                .OrderBy(productType => productType, StringComparer.Ordinal);

            _sessionDataStore.AddData(TagResources.ContextKeys.PolicyCountKey, products.Count);
            _sessionDataStore.AddData(TagResources.ContextKeys.ProductTypesKey, string.Join(ProductTypeSeparator, productTypes));
        }

        private void OnLogout(LogoutSuccessEvent logoutSuccessEvent) => RemovePolicyInfo();

        private void RemovePolicyInfo()
        {
            _sessionDataStore.RemoveData(TagResources.ContextKeys.PolicyCountKey);
            _sessionDataStore.RemoveData(TagResources.ContextKeys.ProductTypesKey);
        }
    }
}
