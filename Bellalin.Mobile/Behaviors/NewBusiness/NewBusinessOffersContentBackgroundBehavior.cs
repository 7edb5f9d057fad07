/*
 * Runs one offers download per trigger: it asks the offers service, records the outcome in the
 * session's offer store and then publishes a success or failure event. The store is updated before
 * the event is published, so a listener that reads GetNewBusinessOffers when the event arrives
 * sees the new state.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Models.NewBusinessOffers;
using Bellalin.Mobile.Services.Offers;

namespace Bellalin.Mobile.Behaviors.NewBusiness
{
    /// <summary>
    /// Retrieves the new-business offer content (product catalogue) shown on the Explore tab, hands
    /// it to NewBusinessOffersBehavior and publishes ContentRetrievalSuccessEvent /
    /// ContentRetrievalFailedEvent.
    /// </summary>
    public class NewBusinessOffersContentBackgroundBehavior : TriggeredBackgroundBehavior
    {
        private readonly IOffersService _offersService;
        private readonly INewBusinessOffersBehavior _newBusinessOffersBehavior;
        private readonly IEventBusPublisher _eventBusPublisher;

        public NewBusinessOffersContentBackgroundBehavior(IOffersService offersService,
                                                          INewBusinessOffersBehavior newBusinessOffersBehavior,
                                                          IEventBusPublisher eventBusPublisher)
        {
            _offersService = offersService;
            _newBusinessOffersBehavior = newBusinessOffersBehavior;
            _eventBusPublisher = eventBusPublisher;
        }

        protected override async Task Sync()
        {
            var answer = await _offersService.GetNewBusinessOffers();
            // Only the concrete NewBusinessOffersBehavior accepts results; with any other
            // implementation store is null and nothing is recorded, but the event is still
            // published.
            var store = _newBusinessOffersBehavior as NewBusinessOffersBehavior;
            // An answer without data counts as a failure even when it has no error.
            if (answer.Error != null || answer.ResultData == null)
            {
                Logger.Log("New-business offers not retrieved: " + answer.Error, nameof(NewBusinessOffersContentBackgroundBehavior));
                // Passing null offers makes OffersRetrieved store an empty list, so a failure also
                // clears offers held from an earlier success.
                store?.OffersRetrieved(NewBusinessOffersRetrievalState.BackendOfferError, null);
                _eventBusPublisher.PublishEvent(new ContentRetrievalFailedEvent());
                return;
            }

            store?.OffersRetrieved(NewBusinessOffersRetrievalState.Success, answer.ResultData);
            _eventBusPublisher.PublishEvent(new ContentRetrievalSuccessEvent());
        }
    }
}
