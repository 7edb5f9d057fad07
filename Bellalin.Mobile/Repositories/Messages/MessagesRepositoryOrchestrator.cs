/*
 * Keeps messages and their actions in two repositories linked only by MessageId: ReplaceMessages
 * stamps each action with its message's Id before storing, and GetMessages uses that field to
 * attach actions back onto the messages it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Bellalin.Mobile.Repositories.Models;

namespace Bellalin.Mobile.Repositories.Messages
{
    public class MessagesRepositoryOrchestrator : IMessagesRepositoryOrchestrator
    {
        private readonly IRepository<Message> _messageRepository;
        private readonly IRepository<MessageAction> _messageActionRepository;

        public MessagesRepositoryOrchestrator(IRepository<Message> messageRepository,
            IRepository<MessageAction> messageActionRepository)
        {
            _messageRepository = messageRepository;
            _messageActionRepository = messageActionRepository;
        }

        public async Task<IList<Message>> GetMessages(Expression<Func<Message, bool>> query)
        {
            IList<Message> messages = await _messageRepository.Get(query);
            // Returning early means the action table is read only when some message matched.
            if (messages.Count == 0)
            {
                return messages;
            }

            // Actions are read with no filter and grouped by MessageId; a message with none gets
            // an empty list, since a lookup yields an empty group for an unknown key.
            IList<MessageAction> actions = await _messageActionRepository.Get<MessageAction>();
            ILookup<string, MessageAction> actionsByMessage = actions.ToLookup(a => a.MessageId);
            foreach (Message message in messages)
            {
                message.Actions = actionsByMessage[message.Id].ToList();
            }

            return messages;
        }

        public async Task ReplaceMessages(IEnumerable<Message> messages)
        {
            // A null sequence and null entries are both treated as no message.
            IList<Message> newMessages = messages?.Where(m => m != null).ToList() ?? new List<Message>();

            // Both tables are emptied before anything is added, so actions of messages not in the
            // new set do not linger.
            await _messageActionRepository.RemoveAll<MessageAction>();
            await _messageRepository.RemoveAll<Message>();

            await _messageRepository.Add(newMessages);
            foreach (Message message in newMessages)
            {
                IList<MessageAction> actions = message.Actions?.Where(a => a != null).ToList() ?? new List<MessageAction>();
                foreach (MessageAction action in actions)
                {
                    action.MessageId = message.Id;
                }

                await _messageActionRepository.Add(actions);
            }
        }
    }
}
