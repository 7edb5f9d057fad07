/*
 * Runs as the sync step of a triggered background behaviour. It fetches the message list from the
 * messages service and, only when a list arrives, hands it to the repository orchestrator and then
 * announces it on the bus.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Repositories.Messages;
using Bellalin.Mobile.Services.Messages;

namespace Bellalin.Mobile.Behaviors.Customer.Messages
{
    /// <summary>
    /// Retrieves the customer's messages, replaces the stored ones (IMessagesRepositoryOrchestrator,
    /// which Home reads) and publishes CustomerMessagesRetrievalSuccessEvent. A failed fetch keeps
    /// the stored messages and publishes nothing (there is no error event).
    /// </summary>
    public class CustomerMessagesRetrievalBackgroundBehavior : TriggeredBackgroundBehavior
    {
        private readonly IMessagesService _messagesService;
        private readonly IMessagesRepositoryOrchestrator _messagesRepository;
        private readonly IEventBusPublisher _eventBusPublisher;

        public CustomerMessagesRetrievalBackgroundBehavior(IMessagesService messagesService,
                                                           IMessagesRepositoryOrchestrator messagesRepository,
                                                           IEventBusPublisher eventBusPublisher)
        {
            _messagesService = messagesService;
            _messagesRepository = messagesRepository;
            _eventBusPublisher = eventBusPublisher;
        }

        protected override async Task Sync()
        {
            var answer = await _messagesService.GetMessages();
            // A null list with no error is also a failure, so such a reply leaves the stored
            // messages alone; an empty but non-null list is still passed to ReplaceMessages.
            if (answer.Error != null || answer.ResultData == null)
            {
                // A null Error concatenates as an empty string, so the line then ends right after
                // the colon.
                Logger.Log("Messages not retrieved: " + answer.Error, nameof(CustomerMessagesRetrievalBackgroundBehavior));
                return;
            }

            // Awaited before publishing, so listeners of the event read the replaced messages.
            await _messagesRepository.ReplaceMessages(answer.ResultData);
            _eventBusPublisher.PublishEvent(new CustomerMessagesRetrievalSuccessEvent());
        }
    }
}
