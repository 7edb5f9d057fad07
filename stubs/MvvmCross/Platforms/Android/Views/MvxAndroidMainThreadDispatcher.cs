// Stand-in of MvvmCross (small working replacement): runs work on Android's main thread (its Looper).
using System;
using System.Threading.Tasks;
using Android.OS;

namespace MvvmCross.Base
{
    /// <summary>Runs actions on the UI thread: at once when already there, else posted to its queue.</summary>
    public interface IMvxMainThreadDispatcher
    {
        bool IsOnMainThread { get; }

        /// <summary>Returns whether the action was run or queued; with maskExceptions a failure is written to standard error instead of thrown.</summary>
        bool RequestMainThreadAction(Action action, bool maskExceptions = true);

        /// <summary>Completes when the action has run on the main thread (faulted with its exception).</summary>
        Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true);
    }
}

namespace MvvmCross.Platforms.Android.Views
{
    public class MvxAndroidMainThreadDispatcher : MvvmCross.Base.IMvxMainThreadDispatcher
    {
        Handler _handler;

        public bool IsOnMainThread => Looper.MainLooper?.IsCurrentThread ?? true;

        Handler MainHandler => _handler ?? (_handler = new Handler(Looper.MainLooper));

        public bool RequestMainThreadAction(Action action, bool maskExceptions = true)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            if (IsOnMainThread)
            {
                Run(action, maskExceptions);
                return true;
            }
            return MainHandler.Post(() => Run(action, true));
        }

        public Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            return Execute(() => { action(); return true; }, maskExceptions);
        }

        /// <summary>Runs the function on the main thread; the task carries its result or its exception.</summary>
        public Task<T> Execute<T>(Func<T> function, bool maskExceptions = false)
        {
            if (function == null) throw new ArgumentNullException(nameof(function));
            if (IsOnMainThread)
            {
                try
                {
                    return Task.FromResult(function());
                }
                catch (Exception e)
                {
                    return Faulted<T>(e, maskExceptions);
                }
            }
            var completion = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            var posted = MainHandler.Post(() =>
            {
                try
                {
                    completion.SetResult(function());
                }
                catch (Exception e)
                {
                    if (maskExceptions)
                    {
                        Report(e);
                        completion.SetResult(default);
                    }
                    else
                        completion.SetException(e);
                }
            });
            if (!posted)
                completion.TrySetException(new InvalidOperationException("The main thread's queue refused the work (its Looper has quit)"));
            return completion.Task;
        }

        static Task<T> Faulted<T>(Exception e, bool maskExceptions)
        {
            if (!maskExceptions)
                return Task.FromException<T>(e);
            Report(e);
            return Task.FromResult<T>(default);
        }

        static void Run(Action action, bool maskExceptions)
        {
            try
            {
                action();
            }
            catch (Exception e) when (maskExceptions)
            {
                Report(e);
            }
        }

        static void Report(Exception e) => Console.Error.WriteLine("MvvmCross: main thread action failed: " + e);
    }
}
