using System;
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Analytics.Context;
using Bellalin.Mobile.Application.Support.Analytics.Interpreters;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Injection.Container;

namespace Bellalin.Mobile.Behaviors.Background
{
    /// <summary>
    /// Connects the registered analytics context providers and event interpreters to the bus, so
    /// that events published anywhere in the app are reported to the analytics tracker. It stays
    /// attached for the life of the app.
    /// </summary>
    public class AnalyticsBackgroundBehavior : IBackgroundBehavior
    {
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public AnalyticsBackgroundBehavior(IAnalyticsTracker analyticsTracker)
        {
            _analyticsTracker = analyticsTracker;
        }

        public void AttachToBus(IEventBus eventBus, Action<IBackgroundBehavior> onDetach)
        {
            var container = AppContainerProxy.Instance;

            // Context providers first, so the context is in place before any interpreter reports.
            foreach (var provider in container.GetAllInstances<IAnalyticsContextProvider>() ?? Enumerable.Empty<IAnalyticsContextProvider>())
            {
                _subscriptions.Add(provider.AttachToBus(eventBus));
            }

            foreach (var interpreter in container.GetAllInstances<IAnalyticsInterpreter>() ?? Enumerable.Empty<IAnalyticsInterpreter>())
            {
                _subscriptions.Add(interpreter.AttachToBus(eventBus, _analyticsTracker));
            }
        }
    }
}
