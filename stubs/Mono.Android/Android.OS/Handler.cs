// Stand-in of android.os.Handler (host stand-in, plain): posts to its looper's queue.
using System;
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Handler", DoNotGenerateAcw = true)]
    public class Handler : Java.Lang.Object
    {
        readonly Looper looper;

        /// <summary>
        /// Android throws if the thread has no looper; this uses the main looper.
        /// </summary>
        public Handler() : this(Looper.MyLooper() ?? Looper.MainLooper)
        {
        }

        public Handler(Looper looper)
        {
            this.looper = looper ?? throw new ArgumentNullException(nameof(looper));
        }

        protected Handler(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            looper = Looper.MainLooper;
        }

        public Looper Looper => looper;

        public bool Post(Action action) => looper.Enqueue(action, 0, this);

        public bool Post(Java.Lang.IRunnable r) => looper.Enqueue(r.Run, 0, r);

        public bool PostDelayed(Action action, long delayMillis) => looper.Enqueue(action, delayMillis, this);

        public bool PostDelayed(Java.Lang.IRunnable r, long delayMillis) => looper.Enqueue(r.Run, delayMillis, r);

        public bool PostAtTime(Action action, long uptimeMillis) => looper.Enqueue(action, uptimeMillis - SystemClock.UptimeMillis(), this);

        /// <summary>Drops this handler's pending actions (all of them when the argument is null).</summary>
        public void RemoveCallbacksAndMessages(Java.Lang.Object token) => looper.Remove(m => m.Token == this || (token != null && m.Token == token));

        /// <summary>
        /// Drops r posted through any handler on this looper, not only this one.
        /// </summary>
        public void RemoveCallbacks(Java.Lang.IRunnable r) => looper.Remove(m => m.Token == r);

        public bool HasCallbacks(Java.Lang.IRunnable r) => looper.Has(m => m.Token == r);
    }
}
