using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Application.Support.Async.Command
{
    /// <summary>
    /// Runs once, then accepts executions again when the reset delay has passed after the run
    /// finished: a guard against repeated taps.
    /// </summary>
    public class NonMvvmCrossAutoResettingAsyncCommand<T> : NonMvvmCrossAsyncCommand<T>
    {
        public NonMvvmCrossAutoResettingAsyncCommand(Func<T, Task> commandExecute, int resetDelayMilliseconds = NonMvvmCrossAutoResettingAsyncCommand.DefaultResetDelayMilliseconds)
            : this(new ResetAfterRun(resetDelayMilliseconds), commandExecute)
        {
        }

        private NonMvvmCrossAutoResettingAsyncCommand(ResetAfterRun reset, Func<T, Task> commandExecute)
            : base(reset.Wrap(commandExecute), AsyncCommandExecution.SingleInstance)
        {
            reset.Command = this;
        }
    }
}
