using System.Threading.Tasks;
using System.Windows.Input;

namespace Bellalin.Mobile.Application.Support.Async.Command
{
    /// <summary>
    /// A command whose work is a task: ExecuteAsync can be awaited, Execute starts it and returns.
    /// </summary>
    public interface IAsyncCommand : ICommand
    {
        Task ExecuteAsync(object parameter = null);

        /// <summary>
        /// Sets how further executions behave and forgets earlier ones, so a single-instance command
        /// can run again.
        /// </summary>
        void ResetExecution(AsyncCommandExecution execution);
    }
}
