/*
 * Runs as a triggered background sync that asks the offers service for the customer's tailored
 * offers and hands them to the tailored-offers store. An error, or a missing list, ends the sync
 * with an error event and leaves any offers stored earlier untouched. On success the offers are
 * stored first and the success event is published after, so listeners that read the store on that
 * event find the new offers once they have been stored.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Services.Offers;

namespace Bellalin.Mobile.Behaviors.TailoredOffers
{
    /// <summary>
    /// Retrieves the offers tailored to the customer, stores them in the tailored-offers behaviour
    /// and publishes TailoredOfferSyncSuccessEvent / TailoredOfferSyncErrorEvent.
    /// </summary>
    public class TailoredOfferSyncBackgroundBehavior : TriggeredBackgroundBehavior
    {
        private readonly IOffersService _offersService;
        private readonly ITailoredOffersBehavior _tailoredOffersBehavior;
        private readonly IEventBusPublisher _eventBusPublisher;

        public TailoredOfferSyncBackgroundBehavior(IOffersService offersService,
                                                   ITailoredOffersBehavior tailoredOffersBehavior,
                                                   IEventBusPublisher eventBusPublisher)
        {
            _offersService = offersService;
            _tailoredOffersBehavior = tailoredOffersBehavior;
            _eventBusPublisher = eventBusPublisher;
        }

        protected override async Task Sync()
        {
            var answer = await _offersService.GetTailoredOffers();
            // Both failure shapes count the same: an error, or a null list with no error. An empty
            // list is not a failure and replaces the stored offers.
            if (answer.Error != null || answer.ResultData == null)
            {
                _eventBusPublisher.PublishEvent(new TailoredOfferSyncErrorEvent());
                return;
            }

            // StoreTailoredOffers is not on the interface; the framework's implementation has it.
            if (_tailoredOffersBehavior is TailoredOffersBehavior store)
            {
                await store.StoreTailoredOffers(answer.ResultData);
            }

            // The event carries the service's own list, while the store keeps its own copy, so
            // changes made to one do not reach the other.
            _eventBusPublisher.PublishEvent(new TailoredOfferSyncSuccessEvent { Recommendations = answer.ResultData });
        }
    }
}
