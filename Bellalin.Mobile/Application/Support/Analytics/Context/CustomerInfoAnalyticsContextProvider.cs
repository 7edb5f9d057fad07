using System;
using System.Reactive.Disposables;
using Bellalin.Mobile.Application.Support.Analytics.Session;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Context
{
    /// <summary>
    /// The signed-in customer's party id, from each customer retrieval until logout. The app's
    /// own teardown removes the same key.
    /// </summary>
    public class CustomerInfoAnalyticsContextProvider : IAnalyticsContextProvider
    {
        private readonly ISessionDataStore _sessionDataStore;

        public CustomerInfoAnalyticsContextProvider(ISessionDataStore sessionDataStore)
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
            var partyId = customerRetrievalSuccessEvent?.Customer?.PartyId;

            if (string.IsNullOrEmpty(partyId))
            {
                _sessionDataStore.RemoveData(TagResources.ContextKeys.PartyIdKey);
                return;
            }

            _sessionDataStore.AddData(TagResources.ContextKeys.PartyIdKey, partyId);
        }

        private void OnLogout(LogoutSuccessEvent logoutSuccessEvent) =>
            _sessionDataStore.RemoveData(TagResources.ContextKeys.PartyIdKey);
    }
}
