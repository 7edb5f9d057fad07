using System.Threading.Tasks;
using Bellalin.Mobile.Repositories.Models;

namespace Bellalin.Mobile.Behaviors.CommunicationCenter
{
    public interface ICommunicationCenterRetrievalBehavior
    {
        /// <summary>
        /// The stored message with this id, or null.
        /// </summary>
        Task<Message> GetMessage(string messageId);
    }
}
