/*
 * One object implements every diagnostics interface, and the Get…Tracker methods return it, so all
 * callers share its state. Errors, session metadata and the crash-status query go straight to the
 * IDiagnosticsSink. Operations are timed locally: OperationStarted stores a stopwatch under the
 * operation's name, and a later OperationEnded with that same name removes it and reports the
 * start time and elapsed time to the sink. Names must be non-empty, and the operations table is
 * touched only under _operationsLock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Diagnostics.Crash;
using Bellalin.Mobile.Application.Support.Diagnostics.Error;
using Bellalin.Mobile.Application.Support.Diagnostics.Performance;
using Bellalin.Mobile.Application.Support.Diagnostics.Session;

namespace Bellalin.Mobile.Application.Support.Diagnostics.AppDynamics
{
    /// <summary>
    /// The diagnostics tracker: errors, timed operations, session metadata and the previous
    /// session's crash status, all forwarded to the platform's diagnostics agent.
    /// </summary>
    public class AppDynamicsDiagnosticsTracker : IDiagnosticsTracker, ICrashTracker, IErrorTracker,
        IOperationPerformanceTracker, ISessionMetaDataTracker
    {
        private readonly IDiagnosticsSink _sink;
        private readonly object _operationsLock = new object();
        /// <summary>
        /// Names compare ordinally, so "Login" and "login" are timed separately; at most one timing
        /// exists per name.
        /// </summary>
        private readonly IDictionary<string, RunningOperation> _runningOperations = new Dictionary<string, RunningOperation>(StringComparer.Ordinal);

        public AppDynamicsDiagnosticsTracker(IDiagnosticsSink sink)
        {
            _sink = sink ?? throw new ArgumentNullException(nameof(sink));
        }

        public IErrorTracker GetErrorTracker() => this;

        public IOperationPerformanceTracker GetOperationPerformanceTracker() => this;

        public ISessionMetaDataTracker GetSessionMetaDataTracker() => this;

        public Task<PreviousSessionCrashStatus> GetPreviousSessionCrashStatus() => _sink.GetPreviousSessionCrashStatus();

        /// <summary>
        /// The sink receives null additional data here.
        /// </summary>
        public void TrackError(Exception exception) => TrackError(exception, null);

        public void TrackError(Exception exception, IDictionary<string, string> additionalData)
        {
            if (exception == null)
            {
                throw new ArgumentNullException(nameof(exception));
            }

            _sink.ReportError(exception, additionalData);
        }

        /// <summary>
        /// Starting an operation that is already running restarts its timing.
        /// </summary>
        public void OperationStarted(string operationName)
        {
            CheckName(operationName, nameof(operationName));

            lock (_operationsLock)
            {
                // Overwriting drops the earlier stopwatch without reporting it. The wall-clock
                // start is kept for the report, while the Stopwatch measures the duration.
                _runningOperations[operationName] = new RunningOperation(DateTimeOffset.UtcNow, Stopwatch.StartNew());
            }
        }

        /// <summary>
        /// Ending an operation that is not running (never started, or already ended) reports
        /// nothing: several screens end the same operation and only the first end counts.
        /// </summary>
        public void OperationEnded(string operationName)
        {
            CheckName(operationName, nameof(operationName));

            RunningOperation operation;

            lock (_operationsLock)
            {
                if (!_runningOperations.TryGetValue(operationName, out operation))
                {
                    return;
                }

                // Removing inside the lock means that when two threads end the same operation,
                // only one gets it and reports.
                _runningOperations.Remove(operationName);
            }

            // Stopping and reporting happen outside the lock, so a slow sink does not block other
            // operations from starting or ending.
            operation.Stopwatch.Stop();
            _sink.ReportOperation(operationName, operation.StartedAt, operation.Stopwatch.Elapsed);
        }

        public void AddMetaDataToSession(string key, string value)
        {
            CheckName(key, nameof(key));

            // Only the key is checked; a null value is passed to the sink.
            _sink.ReportSessionMetaData(key, value);
        }

        private static void CheckName(string value, string parameterName)
        {
            // Null and empty names both throw ArgumentException rather than ArgumentNullException.
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException("A name is required.", parameterName);
            }
        }

        /// <summary>
        /// Pairs an operation's wall-clock start time with the stopwatch that times it, until
        /// OperationEnded reports both.
        /// </summary>
        private class RunningOperation
        {
            public RunningOperation(DateTimeOffset startedAt, Stopwatch stopwatch)
            {
                StartedAt = startedAt;
                Stopwatch = stopwatch;
            }

            public DateTimeOffset StartedAt { get; }

            public Stopwatch Stopwatch { get; }
        }
    }
}
