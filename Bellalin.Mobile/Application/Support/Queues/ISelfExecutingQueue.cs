using System;

namespace Bellalin.Mobile.Application.Support.Queues
{
    /// <summary>
    /// Runs queued actions one at a time, in the order queued, on a background thread.
    /// </summary>
    public interface ISelfExecutingQueue
    {
        void Queue(Action action);
    }
}
