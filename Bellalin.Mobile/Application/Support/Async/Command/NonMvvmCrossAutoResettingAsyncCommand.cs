using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Application.Support.Async.Command
{
    /// <summary>
    /// Runs once, then accepts executions again when the reset delay has passed after the run
    /// finished: a guard against repeated taps.
    /// </summary>
    public class NonMvvmCrossAutoResettingAsyncCommand : NonMvvmCrossAsyncCommand
    {
        /// <summary>
        /// One second, the delay callers pass when they give one.
        /// </summary>
        public const int DefaultResetDelayMilliseconds = 1000;

        public NonMvvmCrossAutoResettingAsyncCommand(Func<Task> commandExecute, int resetDelayMilliseconds = DefaultResetDelayMilliseconds)
            : this(new ResetAfterRun(resetDelayMilliseconds), commandExecute)
        {
        }

        private NonMvvmCrossAutoResettingAsyncCommand(ResetAfterRun reset, Func<Task> commandExecute)
            : base(reset.Wrap(commandExecute), AsyncCommandExecution.SingleInstance)
        {
            reset.Command = this;
        }
    }
}
