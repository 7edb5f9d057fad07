/*
 * Keeps a list of subscriptions and hands each published event to every subscription whose event
 * type matches, in subscription order. Synchronous subscriptions run their filter and handler on
 * the publishing thread before PublishEvent returns. Async-sequence subscriptions queue each event
 * behind the previous one for that subscription and return at once, so one subscription's handlers
 * never overlap but may still be running after the publish. Disposing the handle returned by
 * Connect removes the subscription and stops later deliveries. The list is copied under the lock
 * before delivery, so handlers can subscribe or dispose during a publish without disturbing the
 * loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Application.Support.Logging;

namespace Bellalin.Mobile.Application.Support.Bus
{
    /// <summary>
    /// The app's in-process event bus; one instance serves as both IEventBus and IEventBusPublisher.
    /// A failing handler is logged and does not stop other handlers or later events.
    /// </summary>
    public class EventBus : IEventBus, IEventBusPublisher
    {
        /// <summary>
        /// Guards only the subscription list; handlers are called outside it.
        /// </summary>
        private readonly object _lock = new object();
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        /// <summary>
        /// Same as passing a null filter, which lets every event of the type through.
        /// </summary>
        public IDisposable Connect<TEvent>(Action<TEvent> handler) => Connect(null, handler);

        public IDisposable Connect<TEvent>(Func<TEvent, bool> filter, Action<TEvent> handler)
        {
            if (handler == null) throw new ArgumentNullException(nameof(handler));
            return Add(new SynchronousSubscription<TEvent>(this, filter, handler));
        }

        public IDisposable ConnectAsyncSequence<TEvent>(Func<TEvent, Task> handler) => ConnectAsyncSequence(null, handler);

        public IDisposable ConnectAsyncSequence<TEvent>(Func<TEvent, bool> filter, Func<TEvent, Task> handler)
        {
            if (handler == null) throw new ArgumentNullException(nameof(handler));
            return Add(new SequentialSubscription<TEvent>(this, filter, handler));
        }

        public void PublishEvent<TEvent>(TEvent evt)
        {
            // A null event is refused here, since no `is TEvent` test would match it anyway.
            if (evt == null) throw new ArgumentNullException(nameof(evt));
            List<Subscription> subscriptions;
            lock (_lock)
            {
                // A subscription added during this publish misses this event, and one disposed
                // during it is skipped by the IsDisposed check in Deliver.
                subscriptions = _subscriptions.ToList();
            }
            // Matching uses the runtime type, so a subscriber to a base type or interface also
            // receives derived events.
            foreach (var subscription in subscriptions)
                subscription.Deliver(evt);
        }

        private IDisposable Add(Subscription subscription)
        {
            lock (_lock)
            {
                _subscriptions.Add(subscription);
            }
            // The subscription object itself is the disposable handle.
            return subscription;
        }

        private void Remove(Subscription subscription)
        {
            lock (_lock)
            {
                // Removing an entry that is already gone does nothing, so disposing twice is
                // harmless.
                _subscriptions.Remove(subscription);
            }
        }

        private abstract class Subscription : IDisposable
        {
            private readonly EventBus _bus;
            /// <summary>
            /// Volatile, so a disposal on one thread is seen by a delivery on another without
            /// taking the bus lock.
            /// </summary>
            private volatile bool _disposed;

            protected Subscription(EventBus bus)
            {
                _bus = bus;
            }

            protected bool IsDisposed => _disposed;

            public abstract void Deliver(object evt);

            public void Dispose()
            {
                // The flag is set before removal, so a publish already holding a snapshot still
                // skips this subscription.
                _disposed = true;
                _bus.Remove(this);
            }
        }

        private sealed class SynchronousSubscription<TEvent> : Subscription
        {
            private readonly Func<TEvent, bool> _filter;
            private readonly Action<TEvent> _handler;

            public SynchronousSubscription(EventBus bus, Func<TEvent, bool> filter, Action<TEvent> handler)
                : base(bus)
            {
                _filter = filter;
                _handler = handler;
            }

            public override void Deliver(object evt)
            {
                if (IsDisposed || !(evt is TEvent typed))
                    return;
                // Exceptions from the filter and the handler are both logged, and delivery goes on
                // to the next subscription.
                try
                {
                    if (_filter == null || _filter(typed))
                        _handler(typed);
                }
                catch (Exception e)
                {
                    Logger.Log($"Event handler for {typeof(TEvent).Name} failed", e);
                }
            }
        }

        private sealed class SequentialSubscription<TEvent> : Subscription
        {
            /// <summary>
            /// Guards only _last, this subscription's queue tail.
            /// </summary>
            private readonly object _gate = new object();
            private readonly Func<TEvent, bool> _filter;
            private readonly Func<TEvent, Task> _handler;
            private Task _last = Task.CompletedTask;

            public SequentialSubscription(EventBus bus, Func<TEvent, bool> filter, Func<TEvent, Task> handler)
                : base(bus)
            {
                _filter = filter;
                _handler = handler;
            }

            public override void Deliver(object evt)
            {
                if (IsDisposed || !(evt is TEvent typed))
                    return;
                Task previous;
                // Completed in HandleAfter's finally, so a failed handler never blocks later
                // events; asynchronous continuations keep the next handler from running inline
                // inside SetResult.
                var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                // Claiming the slot under the lock gives events published from different threads a
                // strict order: E2's handler waits on E1's done task.
                lock (_gate)
                {
                    previous = _last;
                    _last = done.Task;
                }
                // Not awaited, so PublishEvent does not wait for async handlers.
                _ = HandleAfter(previous, typed, done);
            }

            private async Task HandleAfter(Task previous, TEvent evt, TaskCompletionSource<bool> done)
            {
                try
                {
                    // The first previous is an already completed task, and later ones complete
                    // only through SetResult, so this await does not throw.
                    await previous;
                    // Checked again after the wait, so events still queued when the subscription
                    // is disposed are dropped.
                    if (IsDisposed)
                        return;
                    // The filter runs when the event's turn comes, not at publish time.
                    if (_filter == null || _filter(evt))
                    {
                        var task = _handler(evt);
                        if (task != null)
                            await task;
                    }
                }
                catch (Exception e)
                {
                    Logger.Log($"Event handler for {typeof(TEvent).Name} failed", e);
                }
                finally
                {
                    // Always completed, which releases the next queued event.
                    done.SetResult(true);
                }
            }
        }
    }
}
