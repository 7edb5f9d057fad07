using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Repositories.Messages;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.Services.Messages;

namespace Bellalin.Mobile.Behaviors.CommunicationCenter
{
    /// <summary>
    /// The stored messages (kept by the messages sync) for the message centre: one message by id,
    /// and marking one read on the insurer's servers and in the store. A message the server could
    /// not mark stays unread here, so it is marked again when next opened.
    /// </summary>
    public class CommunicationCenterBehavior : ICommunicationCenterRetrievalBehavior, ICommunicationCenterFeedbackBehavior
    {
        private readonly IMessagesRepositoryOrchestrator _messagesRepository;
        private readonly IMessagesQueryFactory _messagesQueryFactory;
        private readonly IMessagesService _messagesService;

        public CommunicationCenterBehavior(IMessagesRepositoryOrchestrator messagesRepository,
                                           IMessagesQueryFactory messagesQueryFactory,
                                           IMessagesService messagesService)
        {
            _messagesRepository = messagesRepository;
            _messagesQueryFactory = messagesQueryFactory;
            _messagesService = messagesService;
        }

        public async Task<Message> GetMessage(string messageId)
        {
            var messages = await _messagesRepository.GetMessages(_messagesQueryFactory.GetMessage(messageId));
            return messages?.FirstOrDefault();
        }

        public async Task SetMessageAsRead(string messageId)
        {
            var answer = await _messagesService.MarkAsRead(messageId);
            if (answer.Error != null)
            {
                Logger.Log("Message " + messageId + " not marked read: " + answer.Error, nameof(CommunicationCenterBehavior));
                return;
            }

            var messages = await _messagesRepository.GetMessages(message => message.Id != null);
            var read = messages.FirstOrDefault(message => message.Id == messageId);
            if (read != null && !read.IsRead)
            {
                read.IsRead = true;
                await _messagesRepository.ReplaceMessages(messages);
            }
        }
    }
}
