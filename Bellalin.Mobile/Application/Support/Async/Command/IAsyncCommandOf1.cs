/*
 * Adds overloads that take a T directly, alongside the object-parameter members inherited from
 * IAsyncCommand.
 */
using System.Threading.Tasks;

namespace Bellalin.Mobile.Application.Support.Async.Command
{
    public interface IAsyncCommand<T> : IAsyncCommand
    {
        Task ExecuteAsync(T parameter);

        void Execute(T parameter);
    }
}
