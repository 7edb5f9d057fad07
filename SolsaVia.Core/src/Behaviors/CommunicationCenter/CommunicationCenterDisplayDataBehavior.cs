/*
 * Builds the display items for a communication center list and for a single message. The list path
 * queries non-high-priority messages through the repository orchestrator, sorts them newest first,
 * maps each through the message mapper, flags the final entry and appends one footer from the
 * footer mapper. The single-message path queries by id and maps the one match with the same
 * mapper.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Repositories.Messages;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.CommunicationCenter;
using Bellalin.Mobile.Repositories.Models;

namespace SolsaVia.Core.Behaviors.CommunicationCenter
{
    public class CommunicationCenterDisplayDataBehavior : ICommunicationCenterDisplayDataBehavior
    {
        private readonly IMessagesRepositoryOrchestrator _messagesRepositoryOrchestrator;
        private readonly IMessagesQueryFactory _messagesQueryFactory;
        private readonly ICommunicationCenterMessageDisplayDataMapper _messageDisplayDataMapper;
        private readonly ICommunicationCenterFooterDisplayDataMapper _footerDisplayDataMapper;

        public CommunicationCenterDisplayDataBehavior(
            IMessagesRepositoryOrchestrator messagesRepositoryOrchestrator,
            IMessagesQueryFactory messagesQueryFactory,
            ICommunicationCenterMessageDisplayDataMapper messageDisplayDataMapper,
            ICommunicationCenterFooterDisplayDataMapper footerDisplayDataMapper)
        {
            _messagesRepositoryOrchestrator = messagesRepositoryOrchestrator;
            _messagesQueryFactory = messagesQueryFactory;
            _messageDisplayDataMapper = messageDisplayDataMapper;
            _footerDisplayDataMapper = footerDisplayDataMapper;
        }

        public async Task<IList<BaseDisplayData>> GetDisplayData()
        {
            var nonHighPriorityMessagesQuery = _messagesQueryFactory.GetNonHighPriorityMessages();
            var nonHighPriorityMessages = await _messagesRepositoryOrchestrator.GetMessages(nonHighPriorityMessagesQuery);

            var displayData = new List<BaseDisplayData>();
            // A null or empty result yields an empty list with no footer, so the footer only
            // appears when at least one message is shown.
            if (nonHighPriorityMessages.IsNotNullOrEmpty())
            {
                // Sorting by Created descending puts the newest first; with Created values 1, 3
                // and 2 the order becomes 3, 2, 1.
                var messageDisplayData = nonHighPriorityMessages
                    .OrderByDescending(m => m.Created)
                    .Select(message => GetMessageDisplayData(message))
                    .ToList();
                // Last() cannot throw here because the list is non-empty; the flagged item is the
                // oldest message, which sits directly above the footer.
                messageDisplayData.Last().IsLastItem = true;

                displayData.AddRange(messageDisplayData);
                displayData.Add(_footerDisplayDataMapper.GetDisplayData());
            }

            return displayData;
        }

        public CommunicationCenterMessageDisplayData GetDisplayData(string messageId)
        {
            var messageQuery = _messagesQueryFactory.GetMessage(messageId);
            var messages = _messagesRepositoryOrchestrator.GetMessages(messageQuery).GetAwaiter().GetResult();
            // SingleOrDefault gives null when nothing matches, which the caller then receives as
            // null, and throws if the query returns more than one message.
            var message = messages.SingleOrDefault();
            return message != null ? GetMessageDisplayData(message) : null;
        }

        private CommunicationCenterMessageDisplayData GetMessageDisplayData(Message message)
        {
            return _messageDisplayDataMapper.GetDisplayData(message);
        }
    }
}
