/*
 * Runs the delegate through Task.Run under the base execution rule, with no analytics reporting.
 */
using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Application.Support.Async.Command
{
    /// <summary>
    /// An async command whose work runs on a background (thread pool) thread.
    /// </summary>
    public class NonMvvmCrossBackgroundCommand : AsyncCommandBase, IAsyncCommand
    {
        private readonly Func<Task> _commandExecute;

        public NonMvvmCrossBackgroundCommand(Func<Task> commandExecute, AsyncCommandExecution execution = AsyncCommandExecution.MultipleTimes)
            : base(execution)
        {
            _commandExecute = commandExecute ?? throw new ArgumentNullException(nameof(commandExecute));
        }

        /// <summary>
        /// Task.Run with a task-returning delegate gives back a proxy for the delegate's own task,
        /// so the run ends only when that inner task completes, not when the delegate returns.
        /// </summary>
        public Task ExecuteAsync(object parameter = null) => Run(() => Task.Run(_commandExecute));

        public void Execute(object parameter) => RunAndForget(() => ExecuteAsync(parameter));
    }
}
