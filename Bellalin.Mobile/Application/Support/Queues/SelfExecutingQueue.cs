/*
 * Runs queued actions in order on one thread-pool loop that exists only while work is pending.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Logging;

namespace Bellalin.Mobile.Application.Support.Queues
{
    public class SelfExecutingQueue : ISelfExecutingQueue
    {
        private readonly object _lock = new object();
        private readonly Queue<Action> _actions = new Queue<Action>();
        private bool _running;

        public void Queue(Action action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            lock (_lock)
            {
                _actions.Enqueue(action);
                // The flag and the queue share one lock, so an action queued as Drain is ending is
                // either taken by that loop or starts a new one, never both.
                if (_running)
                    return;
                _running = true;
            }
            Task.Run(Drain);
        }

        private void Drain()
        {
            while (true)
            {
                Action next;
                lock (_lock)
                {
                    if (_actions.Count == 0)
                    {
                        _running = false;
                        return;
                    }
                    next = _actions.Dequeue();
                }
                try
                {
                    // Runs outside the lock, so an action may queue further actions without
                    // deadlock.
                    next();
                }
                catch (Exception e)
                {
                    // Logged and swallowed, so later actions still run.
                    Logger.Log("Queued action failed", e);
                }
            }
        }
    }
}
