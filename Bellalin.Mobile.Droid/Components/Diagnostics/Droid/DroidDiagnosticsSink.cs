using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.Application.Support.Diagnostics.Crash;
using Bellalin.Mobile.Components.Droid;

namespace Bellalin.Mobile.Components.Diagnostics.Droid
{
    /// <summary>
    /// The diagnostics sink on Android: errors, timed operations and session data go to the device
    /// log (the host's standard error). No crash reporter runs, so a previous crash is unknown.
    /// </summary>
    public class DroidDiagnosticsSink : IDiagnosticsSink
    {
        public void ReportError(Exception exception, IDictionary<string, string> additionalData)
        {
            var data = additionalData == null || additionalData.Count == 0
                ? string.Empty
                : " {" + string.Join(", ", additionalData.Select(p => p.Key + "=" + p.Value)) + "}";
            AndroidApp.Log("Diagnostics", "error: " + exception + data);
        }

        public void ReportOperation(string operationName, DateTimeOffset startedAt, TimeSpan duration)
            => AndroidApp.Log("Diagnostics", "operation " + operationName + " took " + (long)duration.TotalMilliseconds + " ms");

        public void ReportSessionMetaData(string key, string value)
            => AndroidApp.Log("Diagnostics", "session " + key + "=" + value);

        public Task<PreviousSessionCrashStatus> GetPreviousSessionCrashStatus() => Task.FromResult(PreviousSessionCrashStatus.Unknown);
    }
}
