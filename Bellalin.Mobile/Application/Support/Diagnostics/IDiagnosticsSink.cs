using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Diagnostics.Crash;

namespace Bellalin.Mobile.Application.Support.Diagnostics
{
    /// <summary>
    /// The platform's diagnostics agent (AppDynamics on a device). The diagnostics tracker does
    /// the bookkeeping (operation timing, argument checks) and hands each finished record here.
    /// </summary>
    public interface IDiagnosticsSink
    {
        void ReportError(Exception exception, IDictionary<string, string> additionalData);

        void ReportOperation(string operationName, DateTimeOffset startedAt, TimeSpan duration);

        void ReportSessionMetaData(string key, string value);

        Task<PreviousSessionCrashStatus> GetPreviousSessionCrashStatus();
    }
}
