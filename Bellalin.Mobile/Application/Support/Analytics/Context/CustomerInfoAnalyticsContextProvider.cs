using Bellalin.Mobile.Application.Support.Analytics.Session;
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Context
{
    /// <summary>
    /// The signed-in customer's party id, from each customer retrieval until logout. The app's
    /// own teardown removes the same key.
    /// </summary>
    public class CustomerInfoAnalyticsContextProvider : EventAnalyticsContextProvider<CustomerRetrievalSuccessEvent>
    {
        public CustomerInfoAnalyticsContextProvider(ISessionDataStore sessionDataStore)
            : base(sessionDataStore, TagResources.ContextKeys.PartyIdKey)
        {
        }

        protected override void OnEvent(CustomerRetrievalSuccessEvent customerRetrievalSuccessEvent)
        {
            var partyId = customerRetrievalSuccessEvent?.Customer?.PartyId;

            if (string.IsNullOrEmpty(partyId))
            {
                RemoveData();
                return;
            }

            SessionDataStore.AddData(TagResources.ContextKeys.PartyIdKey, partyId);
        }
    }
}
