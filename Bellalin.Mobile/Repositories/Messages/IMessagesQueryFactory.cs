/*
 * Supplies Message predicates as expression trees, the form IRepository.Get takes for filtering.
 */
using System;
using System.Linq.Expressions;
using Bellalin.Mobile.Repositories.Models;

namespace Bellalin.Mobile.Repositories.Messages
{
    public interface IMessagesQueryFactory
    {
        Expression<Func<Message, bool>> GetNonHighPriorityMessages();

        Expression<Func<Message, bool>> GetHighPriorityMessages();

        Expression<Func<Message, bool>> GetMessage(string messageId);
    }
}
