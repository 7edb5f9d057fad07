/*
 * Declares one asynchronous call that marks a message, by its id, as read.
 */
using System.Threading.Tasks;

namespace Bellalin.Mobile.Behaviors.CommunicationCenter
{
    public interface ICommunicationCenterFeedbackBehavior
    {
        Task SetMessageAsRead(string messageId);
    }
}
