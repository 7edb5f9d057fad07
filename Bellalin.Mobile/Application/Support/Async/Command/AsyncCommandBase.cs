/*
 * Holds the execution gate that the async commands share. Run decides under one lock whether a
 * request runs, is dropped, or waits behind the previous request. It counts the executions in
 * progress and raises CanExecuteChanged as each one starts and again as it finishes. CanExecute
 * reads the same state, so callers can tell beforehand whether a request would be dropped.
 * RunAndForget serves the non-awaiting Execute methods by logging their failures.
 * ReportAnalyticsTag sends a command's tag through the container's tracker, and ConvertParameter
 * casts object parameters for the typed commands.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Logging;

namespace Bellalin.Mobile.Application.Support.Async.Command
{
    /// <summary>
    /// The execution rules (AsyncCommandExecution) shared by the async commands. CanExecute is
    /// false while an execution would be dropped, and CanExecuteChanged is raised when that changes.
    /// </summary>
    public abstract class AsyncCommandBase
    {
        /// <summary>
        /// Guards _execution, _running, _executedOnce and _last together; events are always raised
        /// after it is released.
        /// </summary>
        private readonly object _gate = new object();
        /// <summary>
        /// Not readonly, because ResetExecution can switch the rule at runtime.
        /// </summary>
        private AsyncCommandExecution _execution;
        /// <summary>
        /// Counts executions started and not yet finished, including MultipleTimes ones still
        /// waiting their turn; with Parallel or MultipleTimes it can exceed one.
        /// </summary>
        private int _running;
        /// <summary>
        /// Set by the first SingleInstance run and left set after that run ends; only
        /// ResetExecution clears it.
        /// </summary>
        private bool _executedOnce;
        /// <summary>
        /// Tail of the MultipleTimes queue: each new run waits on the task stored here by the run
        /// before it.
        /// </summary>
        private Task _last = Task.CompletedTask;

        protected AsyncCommandBase(AsyncCommandExecution execution)
        {
            _execution = execution;
        }

        public event EventHandler CanExecuteChanged;

        public bool IsExecuting
        {
            get
            {
                lock (_gate)
                {
                    return _running > 0;
                }
            }
        }

        public bool CanExecute(object parameter)
        {
            lock (_gate)
            {
                // The parameter is ignored. MultipleTimes and Parallel never drop a request, so
                // they fall to the default and always return true.
                switch (_execution)
                {
                    case AsyncCommandExecution.SingleInstance:
                        return !_executedOnce;
                    case AsyncCommandExecution.ExecuteIfNotAlreadyExecuting:
                        return _running == 0;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Changes the rule and clears the one-run flag, but leaves the running count and the queue
        /// alone, so executions already started carry on unaffected.
        /// </summary>
        public void ResetExecution(AsyncCommandExecution execution)
        {
            lock (_gate)
            {
                _execution = execution;
                _executedOnce = false;
            }
            // Raised outside the lock so that handlers run without holding the gate.
            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Runs the handlers on the calling thread, which in Run's finally is whatever thread
        /// finished the work.
        /// </summary>
        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Runs the work under the execution rule; a dropped execution completes at once.
        /// </summary>
        protected async Task Run(Func<Task> work)
        {
            // These stay null unless the rule is MultipleTimes, the only rule that queues
            // requests.
            Task previous = null;
            TaskCompletionSource<bool> turn = null;
            lock (_gate)
            {
                switch (_execution)
                {
                    case AsyncCommandExecution.SingleInstance:
                        // A dropped request returns before the count and the event, so it leaves
                        // no trace and the caller gets an already completed task.
                        if (_executedOnce)
                            return;
                        // Marked before the work starts, so a second request made during the first
                        // run is dropped as well.
                        _executedOnce = true;
                        break;
                    case AsyncCommandExecution.ExecuteIfNotAlreadyExecuting:
                        if (_running > 0)
                            return;
                        break;
                    case AsyncCommandExecution.MultipleTimes:
                        // Example: when A, B and C are requested quickly, B waits on A's turn and
                        // C waits on B's, so they run in request order while all three count as
                        // running.
                        previous = _last;
                        // Asynchronous continuations keep the next queued run from executing
                        // inline inside this run's SetResult, while this run is still unwinding.
                        turn = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                        _last = turn.Task;
                        break;
                }
                // Parallel reaches this point with no check at all; every request that is not
                // dropped is counted.
                _running++;
            }
            RaiseCanExecuteChanged();
            try
            {
                // The previous task only ever completes through SetResult, so it never throws, and
                // a failed earlier run still lets this one go.
                if (previous != null)
                    await previous;
                // A null task from the work is treated as work that has already finished.
                var task = work();
                if (task != null)
                    await task;
            }
            finally
            {
                // The finally also runs when the work throws, so the count and the queue move on;
                // the exception still reaches the caller of Run.
                lock (_gate)
                {
                    _running--;
                }
                // Lets the next queued MultipleTimes run start; for the other rules turn is null.
                turn?.SetResult(true);
                // Raised after the count drops, so ExecuteIfNotAlreadyExecuting reports true
                // again; SingleInstance stays false until ResetExecution.
                RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// ICommand.Execute does not wait; a failure is logged rather than lost.
        /// </summary>
        protected async void RunAndForget(Func<Task> execute)
        {
            // Being async void, this method would otherwise rethrow an escaping exception on the
            // caller's synchronization context; instead every exception is caught and logged.
            try
            {
                await execute();
            }
            catch (Exception e)
            {
                // Uses the runtime type's name, so a failure is logged under the concrete command
                // class.
                Logger.Log($"{GetType().Name} failed", e);
            }
        }

        /// <summary>
        /// Reports the command's analytics tag (if any) as a user action, through the app's
        /// tracker, each time the command runs.
        /// </summary>
        protected static void ReportAnalyticsTag(string analyticsTag)
        {
            // A null or empty tag means the command reports no analytics.
            if (string.IsNullOrEmpty(analyticsTag))
                return;

            // When no tracker is registered, the tag is skipped and the command still runs.
            if (AppContainerProxy.Instance.TryGetInstance(out IAnalyticsTracker analyticsTracker))
            {
                analyticsTracker.ReportUserAction(analyticsTag);
            }
        }

        protected static T ConvertParameter<T>(object parameter)
        {
            if (parameter is T typed)
                return typed;
            // The type test runs first, so null reaches this line: a reference T gets null, while
            // a value type T such as int gets 0.
            if (parameter == null)
                return default;
            // Any other type throws; for example, a string passed to a command taking int.
            throw new ArgumentException($"The command takes a {typeof(T).Name}, not a {parameter.GetType().Name}", nameof(parameter));
        }
    }
}
