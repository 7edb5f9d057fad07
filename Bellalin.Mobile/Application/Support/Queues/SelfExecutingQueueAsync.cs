/*
 * Chains each call on a completion signal from the call before it, so queued tasks are awaited in
 * call order.
 */
using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Application.Support.Queues
{
    public class SelfExecutingQueueAsync : ISelfExecutingQueueAsync
    {
        private readonly object _lock = new object();
        private Task _last = Task.CompletedTask;

        public async Task Queue(Task task)
        {
            if (task == null) throw new ArgumentNullException(nameof(task));
            Task previous;
            var turn = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            lock (_lock)
            {
                previous = _last;
                _last = turn.Task;
            }
            try
            {
                await previous;
                await task;
            }
            finally
            {
                // Set in finally so a failed task still releases the next caller; the signal never
                // faults, so awaiting previous never throws.
                turn.SetResult(true);
            }
        }
    }
}
