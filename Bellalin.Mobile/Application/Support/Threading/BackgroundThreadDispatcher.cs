/*
 * Runs work off the calling thread without waiting for it. Both Dispatch overloads add Report as a
 * continuation that runs only when the started task faults, so the exception gets logged. A result
 * that is already there goes straight to onCompleted; otherwise the task is awaited on the thread
 * pool.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Logging;

namespace Bellalin.Mobile.Application.Support.Threading
{
    public class BackgroundThreadDispatcher : IBackgroundThreadDispatcher
    {
        public void Dispatch(Func<Task> work)
        {
            if (work == null) throw new ArgumentNullException(nameof(work));
            Task.Run(work).ContinueWith(Report, TaskContinuationOptions.OnlyOnFaulted);
        }

        public void Dispatch<T>(Task<T> task, Action<T> onCompleted)
        {
            if (task == null) throw new ArgumentNullException(nameof(task));
            if (onCompleted == null) throw new ArgumentNullException(nameof(onCompleted));
            // A result that is already there is handed over at once, on the calling thread.
            if (task.Status == TaskStatus.RanToCompletion)
            {
                onCompleted(task.Result);
                return;
            }

            // Here onCompleted runs on a pool thread. A fault in the awaited task or in
            // onCompleted reaches Report.
            Task.Run(async () => onCompleted(await task.ConfigureAwait(false)))
                .ContinueWith(Report, TaskContinuationOptions.OnlyOnFaulted);
        }

        private static void Report(Task failed) => Logger.Log("Background work failed", failed.Exception?.GetBaseException());
    }
}
