using Bellalin.Mobile.Application.Support.Diagnostics.Error;
using Bellalin.Mobile.Application.Support.Diagnostics.Performance;
using Bellalin.Mobile.Application.Support.Diagnostics.Session;

namespace Bellalin.Mobile.Application.Support.Diagnostics
{
    public interface IDiagnosticsTracker
    {
        IErrorTracker GetErrorTracker();

        IOperationPerformanceTracker GetOperationPerformanceTracker();

        ISessionMetaDataTracker GetSessionMetaDataTracker();
    }
}
