/*
 * Each call builds a new expression; the two priority filters are complements on IsHighPriority,
 * and GetMessage captures messageId to match Id exactly.
 */
using System;
using System.Linq.Expressions;
using Bellalin.Mobile.Repositories.Models;

namespace Bellalin.Mobile.Repositories.Messages
{
    public class MessagesQueryFactory : IMessagesQueryFactory
    {
        public Expression<Func<Message, bool>> GetNonHighPriorityMessages() => message => !message.IsHighPriority;

        public Expression<Func<Message, bool>> GetHighPriorityMessages() => message => message.IsHighPriority;

        public Expression<Func<Message, bool>> GetMessage(string messageId) => message => message.Id == messageId;
    }
}
