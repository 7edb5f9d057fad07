/*
 * Typed form of the async command. The T overloads run the work under the base rule and report the
 * analytics name inside the run. The explicit ICommand and IAsyncCommand members take an object,
 * convert it with ConvertParameter, and pass it to the typed overloads.
 */
using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Application.Support.Async.Command
{
    public class NonMvvmCrossAsyncCommand<T> : AsyncCommandBase, IAsyncCommand<T>
    {
        private readonly Func<T, Task> _commandExecute;
        private readonly string _analyticsName;

        /// <param name="analyticsName">Reported as a user action each time the command runs.</param>
        public NonMvvmCrossAsyncCommand(Func<T, Task> commandExecute, AsyncCommandExecution execution = AsyncCommandExecution.MultipleTimes, string analyticsName = null)
            : base(execution)
        {
            _commandExecute = commandExecute ?? throw new ArgumentNullException(nameof(commandExecute));
            _analyticsName = analyticsName;
        }

        public Task ExecuteAsync(T parameter) => Run(() =>
        {
            ReportAnalyticsTag(_analyticsName);
            return _commandExecute(parameter);
        });

        public void Execute(T parameter) => RunAndForget(() => ExecuteAsync(parameter));

        /// <summary>
        /// Conversion happens before Run, so a parameter of the wrong type throws straight to the
        /// caller and no execution is counted.
        /// </summary>
        Task IAsyncCommand.ExecuteAsync(object parameter) => ExecuteAsync(ConvertParameter<T>(parameter));

        /// <summary>
        /// Here conversion happens inside the lambda, so a wrong type is caught and logged by
        /// RunAndForget instead of reaching the caller.
        /// </summary>
        void System.Windows.Input.ICommand.Execute(object parameter) => RunAndForget(() => ExecuteAsync(ConvertParameter<T>(parameter)));
    }
}
