using System;
using Bellalin.Mobile.Application.Support.Bus;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    /// <summary>
    /// Reports each TEvent published on the bus as a user action, named by the tag InterpretEvent
    /// returns. A null tag (or a tag without a name) reports nothing.
    /// </summary>
    public abstract class BaseAnalyticsInterpreter<TEvent> : IAnalyticsInterpreter
        where TEvent : class
    {
        public IDisposable AttachToBus(IEventBus eventBus, IAnalyticsTracker analyticsTracker)
        {
            if (eventBus == null)
            {
                throw new ArgumentNullException(nameof(eventBus));
            }

            if (analyticsTracker == null)
            {
                throw new ArgumentNullException(nameof(analyticsTracker));
            }

            return eventBus.Connect<TEvent>(toInterpret => Report(toInterpret, analyticsTracker));
        }

        protected abstract AnalyticsTag InterpretEvent(TEvent toInterpret);

        private void Report(TEvent toInterpret, IAnalyticsTracker analyticsTracker)
        {
            if (toInterpret == null)
            {
                return;
            }

            var analyticsTag = InterpretEvent(toInterpret);

            if (analyticsTag == null || string.IsNullOrEmpty(analyticsTag.Name))
            {
                return;
            }

            analyticsTracker.ReportUserAction(analyticsTag.Name, analyticsTag.ContextData);
        }
    }
}
