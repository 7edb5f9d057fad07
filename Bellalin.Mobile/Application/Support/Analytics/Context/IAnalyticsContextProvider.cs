using System;
using Bellalin.Mobile.Application.Support.Bus;

namespace Bellalin.Mobile.Application.Support.Analytics.Context
{
    /// <summary>
    /// Keeps one kind of context (app, customer, policies, recommendations) in the analytics
    /// session data, which goes with every report.
    /// </summary>
    public interface IAnalyticsContextProvider
    {
        /// <summary>
        /// Sets the context known now and follows the bus events that change it; disposing the
        /// result stops following them.
        /// </summary>
        IDisposable AttachToBus(IEventBus eventBus);
    }
}
