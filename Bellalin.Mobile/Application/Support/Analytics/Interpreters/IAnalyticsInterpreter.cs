using System;
using Bellalin.Mobile.Application.Support.Bus;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    /// <summary>
    /// Turns one kind of bus event into an analytics report.
    /// </summary>
    public interface IAnalyticsInterpreter
    {
        /// <summary>
        /// Reports each of the interpreter's events published on the bus from now on; disposing
        /// the result stops it.
        /// </summary>
        IDisposable AttachToBus(IEventBus eventBus, IAnalyticsTracker analyticsTracker);
    }
}
