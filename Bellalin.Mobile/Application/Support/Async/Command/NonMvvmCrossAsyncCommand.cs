/*
 * Wraps a parameterless task delegate as an async command. Both Execute and ExecuteAsync go
 * through the base Run, which applies the execution rule. The analytics tag is reported inside the
 * run, so dropped executions report nothing.
 */
using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Application.Support.Async.Command
{
    public class NonMvvmCrossAsyncCommand : AsyncCommandBase, IAsyncCommand
    {
        private readonly Func<Task> _commandExecute;
        private readonly string _analyticsTag;

        /// <param name="analyticsTag">Reported as a user action each time the command runs.</param>
        public NonMvvmCrossAsyncCommand(Func<Task> commandExecute, AsyncCommandExecution execution = AsyncCommandExecution.MultipleTimes, string analyticsTag = null)
            : base(execution)
        {
            // A null delegate is rejected at construction rather than on the first run.
            _commandExecute = commandExecute ?? throw new ArgumentNullException(nameof(commandExecute));
            _analyticsTag = analyticsTag;
        }

        public Task ExecuteAsync(object parameter = null) => Run(() =>
        {
            ReportAnalyticsTag(_analyticsTag);
            // The parameter is ignored.
            return _commandExecute();
        });

        public void Execute(object parameter) => RunAndForget(() => ExecuteAsync(parameter));
    }
}
