using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Application.Support.Bus
{
    /// <summary>
    /// Subscribes to events published on the app's bus (IEventBusPublisher). A subscription to T
    /// gets every published event that is a T, optionally only those passing the filter, until it is
    /// disposed.
    /// </summary>
    public interface IEventBus
    {
        /// <summary>
        /// The handler runs on the publishing thread, during PublishEvent.
        /// </summary>
        IDisposable Connect<TEvent>(Action<TEvent> handler);

        IDisposable Connect<TEvent>(Func<TEvent, bool> filter, Action<TEvent> handler);

        /// <summary>
        /// The handler starts on the publishing thread; the events of one subscription are handled
        /// one after another, each after the previous handler's task has completed.
        /// </summary>
        IDisposable ConnectAsyncSequence<TEvent>(Func<TEvent, Task> handler);

        IDisposable ConnectAsyncSequence<TEvent>(Func<TEvent, bool> filter, Func<TEvent, Task> handler);
    }
}
