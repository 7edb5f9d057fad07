using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Application.Support.Threading
{
    /// <summary>
    /// Starts work on a background thread without waiting for it; a failure is logged.
    /// </summary>
    public interface IBackgroundThreadDispatcher
    {
        void Dispatch(Func<Task> work);

        /// <summary>
        /// Waits for the task in the background and hands its result to onCompleted.
        /// </summary>
        void Dispatch<T>(Task<T> task, Action<T> onCompleted);
    }
}
