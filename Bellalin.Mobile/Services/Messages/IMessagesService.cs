using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Repositories.Models;

namespace Bellalin.Mobile.Services.Messages
{
    /// <summary>
    /// The signed-in customer's communication-centre messages on the insurer's servers.
    /// </summary>
    public interface IMessagesService
    {
        /// <summary>The customer's messages with their actions, newest first.</summary>
        Task<ServiceResult<IList<Message>>> GetMessages();

        /// <summary>Marks the message read on the server; answers the message as it now is.</summary>
        Task<ServiceResult<Message>> MarkAsRead(string messageId);
    }
}
