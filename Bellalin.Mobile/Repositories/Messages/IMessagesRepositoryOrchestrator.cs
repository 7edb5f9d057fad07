using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Bellalin.Mobile.Repositories.Models;

namespace Bellalin.Mobile.Repositories.Messages
{
    /// <summary>
    /// Reads and writes messages together with their actions, which are kept in separate tables.
    /// </summary>
    public interface IMessagesRepositoryOrchestrator
    {
        Task<IList<Message>> GetMessages(Expression<Func<Message, bool>> query);

        /// <summary>
        /// Replaces every stored message (and action) with the given ones.
        /// </summary>
        Task ReplaceMessages(IEnumerable<Message> messages);
    }
}
