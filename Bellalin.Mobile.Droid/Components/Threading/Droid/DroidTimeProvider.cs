/*
 * Timestamps count milliseconds of uptime, and each timer owns its own Handler on the main looper.
 * A periodic timer posts its next tick before it runs the callback, so a throwing callback does
 * not stop the schedule. Change and Dispose clear every pending message of that timer's handler.
 */
using System;
using System.Threading;
using Android.OS;

namespace Bellalin.Mobile.Components.Threading.Droid
{
    /// <summary>
    /// The device's clock for timers: a timer is a delayed message on the main thread's queue
    /// (Handler.PostDelayed), so it fires by the device's uptime clock and its callback runs on the
    /// main thread.
    /// </summary>
    public class DroidTimeProvider : TimeProvider
    {
        /// <summary>
        /// This ties GetTimestamp's units to milliseconds, so a difference of 2500 ticks means 2.5
        /// seconds.
        /// </summary>
        public override long TimestampFrequency => 1000;

        /// <summary>
        /// Uptime does not advance during deep sleep, so timers and elapsed times pause with the
        /// device.
        /// </summary>
        public override long GetTimestamp() => SystemClock.UptimeMillis();

        public override ITimer CreateTimer(TimerCallback callback, object state, TimeSpan dueTime, TimeSpan period)
            => new LooperTimer(callback, state, dueTime, period);

        private sealed class LooperTimer : ITimer
        {
            private readonly Handler _handler = new Handler(Looper.MainLooper);
            private readonly TimerCallback _callback;
            private readonly object _state;
            private TimeSpan _period;

            public LooperTimer(TimerCallback callback, object state, TimeSpan dueTime, TimeSpan period)
            {
                _callback = callback ?? throw new ArgumentNullException(nameof(callback));
                _state = state;
                Change(dueTime, period);
            }

            public bool Change(TimeSpan dueTime, TimeSpan period)
            {
                // A null token removes every callback and message of this handler, which drops the
                // earlier schedule while leaving other timers alone.
                _handler.RemoveCallbacksAndMessages(null);
                _period = period;
                // An infinite due time leaves the timer stopped, and a zero due time still runs on
                // a later turn of the loop, not inline.
                if (dueTime != Timeout.InfiniteTimeSpan)
                    _handler.PostDelayed(Fire, (long)dueTime.TotalMilliseconds);
                // Always reports success.
                return true;
            }

            private void Fire()
            {
                // A zero or infinite period makes the timer one-shot. With a due time of 1 s and a
                // period of 5 s, it fires at about 1, 6 and 11 s, each delay counted from when
                // Fire runs.
                if (_period > TimeSpan.Zero && _period != Timeout.InfiniteTimeSpan)
                    _handler.PostDelayed(Fire, (long)_period.TotalMilliseconds);
                _callback(_state);
            }

            public void Dispose() => _handler.RemoveCallbacksAndMessages(null);

            public System.Threading.Tasks.ValueTask DisposeAsync()
            {
                Dispose();
                return default;
            }
        }
    }
}
