// Stand-in of android.os.Looper, SystemClock and the main thread's message queue (host stand-in, plain).
// The host prepares the main looper on its own thread (Looper.PrepareMainLooper) and runs the queue
// (Looper.MainLooper.RunUntilIdle); until a thread has prepared it, posts run at once on the caller's
// thread (delayed ones on a timer), so code that posts works without a host (tests).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
    public static class SystemClock
    {
        static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        static long advanced;

        /// <summary>Milliseconds since start, plus the time the host skipped ahead to run delayed
        /// messages at once.</summary>
        public static long UptimeMillis() => clock.ElapsedMilliseconds + Interlocked.Read(ref advanced);

        public static long ElapsedRealtime() => UptimeMillis();

        internal static void Advance(long millis)
        {
            if (millis > 0)
                Interlocked.Add(ref advanced, millis);
        }
    }

    /// <summary>A message of the main queue: an action, its due time and the token it was posted with.</summary>
    public sealed class QueuedMessage
    {
        internal QueuedMessage(Action action, long when, object token, long order)
        {
            Action = action;
            When = when;
            Token = token;
            Order = order;
        }

        public Action Action { get; }
        /// <summary>Due time on <see cref="SystemClock.UptimeMillis"/>.</summary>
        public long When { get; }
        public object Token { get; }
        internal long Order { get; }
    }

    [Register("android/os/Looper", DoNotGenerateAcw = true)]
    public sealed class Looper : Java.Lang.Object
    {
        static readonly Looper main = new Looper();
        [ThreadStatic] static Looper current;

        readonly object sync = new object();
        readonly List<QueuedMessage> messages = new List<QueuedMessage>();
        long order;
        System.Threading.Thread thread;

        Looper()
        {
        }

        public static Looper MainLooper => main;

        /// <summary>The looper of the calling thread: the main looper on the thread that prepared
        /// it, else null.</summary>
        public static Looper MyLooper() => current;

        /// <summary>Makes the calling thread the main thread: the main looper's messages run only
        /// when this thread runs the queue, and a SynchronizationContext that posts to the queue is
        /// installed on it (awaits in main-thread code come back to it, as on Android).</summary>
        public static void PrepareMainLooper()
        {
            lock (main.sync)
                main.thread = System.Threading.Thread.CurrentThread;
            current = main;
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(main));
        }

        public static void Prepare() => PrepareMainLooper();

        /// <summary>The thread the looper belongs to; null while no thread has prepared it.</summary>
        public System.Threading.Thread OwnerThread
        {
            get
            {
                lock (sync)
                    return thread;
            }
        }

        /// <summary>True when the calling thread may run this looper's work directly: it is the
        /// looper's thread, or no thread has prepared the looper.</summary>
        public bool IsCurrentThread
        {
            get
            {
                lock (sync)
                    return thread == null || thread == System.Threading.Thread.CurrentThread;
            }
        }

        public bool IsPrepared
        {
            get
            {
                lock (sync)
                    return thread != null;
            }
        }

        /// <summary>Adds a message; without a prepared thread it runs at once (or after its delay,
        /// on a timer).</summary>
        internal bool Enqueue(Action action, long delayMillis, object token)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            lock (sync)
            {
                if (thread != null)
                {
                    messages.Add(new QueuedMessage(action, SystemClock.UptimeMillis() + Math.Max(0, delayMillis), token, order++));
                    Monitor.PulseAll(sync);
                    return true;
                }
            }
            if (delayMillis <= 0)
                action();
            else
            {
                Timer timer = null;
                timer = new Timer(_ => { timer.Dispose(); action(); }, null, delayMillis, Timeout.Infinite);
            }
            return true;
        }

        /// <summary>Drops every waiting message (stand-in addition: a new process's main thread
        /// starts with an empty queue).</summary>
        public void RemoveAllMessages() => Remove(m => true);

        internal void Remove(Func<QueuedMessage, bool> match)
        {
            lock (sync)
                messages.RemoveAll(m => match(m));
        }

        internal bool Has(Func<QueuedMessage, bool> match)
        {
            lock (sync)
                return messages.Any(match);
        }

        /// <summary>Messages waiting, due or not, in the order they will run.</summary>
        public IReadOnlyList<QueuedMessage> PendingMessages
        {
            get
            {
                lock (sync)
                    return messages.OrderBy(m => m.When).ThenBy(m => m.Order).ToList();
            }
        }

        /// <summary>Runs the first due message, if any. Call on the looper's thread.</summary>
        public bool RunOne()
        {
            QueuedMessage next;
            lock (sync)
            {
                var now = SystemClock.UptimeMillis();
                next = messages.Where(m => m.When <= now).OrderBy(m => m.When).ThenBy(m => m.Order).FirstOrDefault();
                if (next == null)
                    return false;
                messages.Remove(next);
            }
            next.Action();
            return true;
        }

        /// <summary>Runs due messages until none is due; returns how many ran.</summary>
        public int RunDue()
        {
            var count = 0;
            while (RunOne())
                count++;
            return count;
        }

        /// <summary>Waits (on the looper's thread) until a message is due or the time is up.</summary>
        public bool WaitForMessage(TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            lock (sync)
            {
                while (true)
                {
                    var now = SystemClock.UptimeMillis();
                    if (messages.Any(m => m.When <= now))
                        return true;
                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                        return false;
                    var nextDue = messages.Count == 0 ? long.MaxValue : messages.Min(m => m.When) - now;
                    var wait = nextDue < left.TotalMilliseconds ? TimeSpan.FromMilliseconds(Math.Max(1, nextDue)) : left;
                    Monitor.Wait(sync, wait);
                }
            }
        }

        /// <summary>Runs the queue until it is idle: every due message runs; when none is due it
        /// waits up to <paramref name="settle"/> (real time) for messages posted from other threads
        /// (background work coming back to the main thread); a delayed message due within
        /// <paramref name="maxSkipMillis"/> of now is then run at once by moving the clock ahead
        /// (no real waiting), at most <paramref name="maxSkips"/> times, so timers that re-post
        /// themselves end. Returns how many messages ran. Call on the looper's thread.</summary>
        public int RunUntilIdle(TimeSpan settle, long maxSkipMillis = 10000, int maxSkips = 50)
        {
            var count = 0;
            var skips = 0;
            while (true)
            {
                count += RunDue();
                if (WaitForMessage(settle))
                    continue;
                QueuedMessage next;
                lock (sync)
                    next = messages.OrderBy(m => m.When).ThenBy(m => m.Order).FirstOrDefault();
                if (next == null || skips >= maxSkips)
                    return count;
                var ahead = next.When - SystemClock.UptimeMillis();
                if (ahead > maxSkipMillis)
                    return count;
                SystemClock.Advance(ahead);
                skips++;
            }
        }

        public int RunUntilIdle() => RunUntilIdle(TimeSpan.FromMilliseconds(200));

        /// <summary>Lets time pass on the device (stand-in addition: the host's wait): the messages
        /// due within it run in order, the clock moving to each one's due time, and the clock ends
        /// that long after now. Call on the looper's thread.</summary>
        public int PassTime(TimeSpan time)
        {
            var end = SystemClock.UptimeMillis() + (long)time.TotalMilliseconds;
            var count = 0;
            while (true)
            {
                count += RunDue();
                QueuedMessage next;
                lock (sync)
                    next = messages.OrderBy(m => m.When).ThenBy(m => m.Order).FirstOrDefault();
                if (next == null || next.When > end)
                    break;
                SystemClock.Advance(next.When - SystemClock.UptimeMillis());
            }
            SystemClock.Advance(end - SystemClock.UptimeMillis());
            return count + RunDue();
        }

        public void Quit()
        {
        }

        public void QuitSafely()
        {
        }
    }

    /// <summary>The main thread's SynchronizationContext: posts go to the main looper.</summary>
    public sealed class LooperSynchronizationContext : SynchronizationContext
    {
        readonly Looper looper;

        public LooperSynchronizationContext(Looper looper)
        {
            this.looper = looper;
        }

        public override void Post(SendOrPostCallback d, object state) => looper.Enqueue(() => d(state), 0, null);

        public override void Send(SendOrPostCallback d, object state)
        {
            if (looper.IsCurrentThread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Exception error = null;
                looper.Enqueue(() =>
                {
                    try
                    {
                        d(state);
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    finally
                    {
                        done.Set();
                    }
                }, 0, null);
                done.Wait();
                if (error != null)
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        public override SynchronizationContext CreateCopy() => this;
    }
}
