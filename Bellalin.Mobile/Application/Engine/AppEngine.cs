/*
 * Starts the app's background work once. The container supplies the start-up processes by
 * registered name, and each is awaited in turn. The background behaviours are then resolved and
 * attached to the shared event bus. The behaviour list is locked because Detach is handed to every
 * behaviour, and a behaviour may call it from any thread. IsStarted turns true as soon as Start is
 * entered, before any process has finished.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Behaviors.Background;

namespace Bellalin.Mobile.Application.Engine
{
    /// <summary>
    /// Runs every registered IAppEngineStartUpProcess in registration order, then attaches every
    /// registered IBackgroundBehavior to the event bus and keeps it until it detaches itself. A
    /// failing process or behaviour is logged and the others still start.
    /// </summary>
    public class AppEngine : IAppEngine
    {
        private readonly IAppContainer _container;
        private readonly IEventBus _eventBus;
        private readonly List<IBackgroundBehavior> _behaviors = new List<IBackgroundBehavior>();
        /// <summary>
        /// Holds 0 until Start runs and 1 after; it is only touched through Interlocked and
        /// Volatile, so concurrent callers agree on it.
        /// </summary>
        private int _started;

        public AppEngine(IAppContainer container, IEventBus eventBus)
        {
            _container = container ?? throw new ArgumentNullException(nameof(container));
            _eventBus = eventBus ?? throw new ArgumentNullException(nameof(eventBus));
        }

        public bool IsStarted => Volatile.Read(ref _started) != 0;

        public async Task Start()
        {
            // Exchange writes 1 and returns the old value atomically, so of two concurrent calls
            // only the first proceeds; the second returns at once without waiting for the first.
            if (Interlocked.Exchange(ref _started, 1) == 1)
                return;

            foreach (var name in _container.GetRegisteredNames<IAppEngineStartUpProcess>())
            {
                try
                {
                    await _container.GetInstance<IAppEngineStartUpProcess>(name).Run();
                }
                catch (Exception e)
                {
                    Logger.Log($"Start-up process {name} failed", e);
                }
            }

            foreach (var name in _container.GetRegisteredNames<IBackgroundBehavior>())
            {
                try
                {
                    var behavior = _container.GetInstance<IBackgroundBehavior>(name);
                    lock (_behaviors)
                    {
                        // The behaviour is listed before it attaches, so a Detach it calls during
                        // AttachToBus finds it to remove.
                        _behaviors.Add(behavior);
                    }
                    behavior.AttachToBus(_eventBus, Detach);
                }
                catch (Exception e)
                {
                    Logger.Log($"Background behaviour {name} failed to start", e);
                }
            }
        }

        private void Detach(IBackgroundBehavior behavior)
        {
            lock (_behaviors)
            {
                _behaviors.Remove(behavior);
            }
        }
    }
}
