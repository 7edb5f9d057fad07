using System.Threading.Tasks;

namespace Bellalin.Mobile.Application.Support.Queues
{
    /// <summary>
    /// Awaits queued tasks one after another, in the order queued (it orders their completion
    /// handling, not their start).
    /// </summary>
    public interface ISelfExecutingQueueAsync
    {
        /// <summary>
        /// Completes when every earlier task and this one have completed; fails as this task does.
        /// </summary>
        Task Queue(Task task);
    }
}
