using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Models.NewBusinessOffers;
using Bellalin.Mobile.Models.Recommendations;
using Bellalin.Mobile.ViewModels.DisplayData.Offers.NewBusiness;

namespace Bellalin.Mobile.Behaviors.NewBusiness
{
    /// <summary>
    /// Holds the new-business offers (the product catalogue) for the session. They are
    /// ContentPending until the background download (NewBusinessOffersContentBackgroundBehavior)
    /// hands them over through OffersRetrieved (ContentRetrievalSuccessEvent follows) or fails
    /// (BackendOfferError, ContentRetrievalFailedEvent); logging out forgets them.
    /// </summary>
    public class NewBusinessOffersBehavior : INewBusinessOffersBehavior, IDisposable
    {
        private readonly object _lock = new object();
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private NewBusinessOffersRetrievalState _state = NewBusinessOffersRetrievalState.ContentPending;
        private IList<Recommendation> _offers = new List<Recommendation>();

        public NewBusinessOffersBehavior(IEventBus eventBus)
        {
            if (eventBus != null)
            {
                _subscriptions.Add(eventBus.Connect<LogoutSuccessEvent>(_ => OffersRetrieved(NewBusinessOffersRetrievalState.ContentPending, null)));
            }
        }

        public Task<NewBusinessOffersResult> GetNewBusinessOffers()
        {
            lock (_lock)
            {
                return Task.FromResult(new NewBusinessOffersResult(_state, _offers.ToList()));
            }
        }

        public Recommendation GetOfferForIdentifier(string creativeId)
        {
            lock (_lock)
            {
                return _offers.FirstOrDefault(offer => offer.CreativeId == creativeId);
            }
        }

        /// <summary>
        /// Called by the background download with the state it reached and the offers it got.
        /// </summary>
        public void OffersRetrieved(NewBusinessOffersRetrievalState state, IList<Recommendation> offers)
        {
            lock (_lock)
            {
                _state = state;
                _offers = offers?.Where(offer => offer != null).ToList() ?? new List<Recommendation>();
            }
        }

        public void Dispose()
        {
            foreach (var subscription in _subscriptions)
                subscription.Dispose();
            _subscriptions.Clear();
        }
    }
}
