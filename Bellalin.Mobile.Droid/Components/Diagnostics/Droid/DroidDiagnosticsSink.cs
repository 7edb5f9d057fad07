using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.Application.Support.Diagnostics.Crash;
using Bellalin.Mobile.Components.Droid;

namespace Bellalin.Mobile.Components.Diagnostics.Droid
{
    /// <summary>
    /// The diagnostics sink on Android: errors, timed operations and session data go to the device
    /// log (the host's standard error). An exception that nothing catches ends the process, a
    /// crash: it leaves a note in the app-data folder, which the next session reads and clears.
    /// </summary>
    public class DroidDiagnosticsSink : IDiagnosticsSink
    {
        private readonly PreviousSessionCrashStatus _previousSessionCrashStatus;

        public DroidDiagnosticsSink()
        {
            var crashNote = Path.Combine(AndroidApp.FilesFolder, "crashed");
            _previousSessionCrashStatus = File.Exists(crashNote) ? PreviousSessionCrashStatus.Crashed : PreviousSessionCrashStatus.NotCrashed;
            File.Delete(crashNote);
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => File.WriteAllText(crashNote, e.ExceptionObject.ToString());
        }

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

        public Task<PreviousSessionCrashStatus> GetPreviousSessionCrashStatus() => Task.FromResult(_previousSessionCrashStatus);
    }
}
