/*
 * Wraps a command's work so that, when the work ends or fails, a delay starts and is followed by
 * ResetExecution on Command, clearing the single-instance flag. Command is a settable property
 * because the wrapper must exist before the command that receives it. If Command is still null
 * when the delay ends, no reset happens. Example: work ending at 3 s with a 1000 ms delay re-arms
 * the command at 4 s.
 */
using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Application.Support.Async.Command
{
    /// <summary>
    /// Re-arms a single-instance command a while after each run has finished.
    /// </summary>
    internal sealed class ResetAfterRun
    {
        private readonly int _delayMilliseconds;

        public ResetAfterRun(int delayMilliseconds)
        {
            // Zero is allowed and re-arms the command almost as soon as the work ends.
            if (delayMilliseconds < 0) throw new ArgumentOutOfRangeException(nameof(delayMilliseconds));
            _delayMilliseconds = delayMilliseconds;
        }

        public IAsyncCommand Command { get; set; }

        public Func<Task> Wrap(Func<Task> work)
        {
            if (work == null) throw new ArgumentNullException(nameof(work));
            return async () =>
            {
                try
                {
                    // A null task from the work is awaited as an already completed one.
                    await (work() ?? Task.CompletedTask);
                }
                finally
                {
                    // Started in finally, so a failed run also re-arms. It is not awaited, so the
                    // command's run ends when the work does and the delay runs on its own.
                    _ = ResetLater();
                }
            };
        }

        public Func<T, Task> Wrap<T>(Func<T, Task> work)
        {
            if (work == null) throw new ArgumentNullException(nameof(work));
            return async parameter =>
            {
                try
                {
                    await (work(parameter) ?? Task.CompletedTask);
                }
                finally
                {
                    _ = ResetLater();
                }
            };
        }

        private async Task ResetLater()
        {
            // ConfigureAwait(false) lets the reset, and the CanExecuteChanged it raises, run on a
            // thread-pool thread.
            await Task.Delay(_delayMilliseconds).ConfigureAwait(false);
            // Passing SingleInstance keeps the rule unchanged and clears only the one-run flag.
            Command?.ResetExecution(AsyncCommandExecution.SingleInstance);
        }
    }
}
