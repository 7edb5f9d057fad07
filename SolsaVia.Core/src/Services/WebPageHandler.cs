using System;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Events;

namespace SolsaVia.Core.Services
{
    /// <summary>
    /// A handler that deals with action execution after the next web page has loaded
    /// </summary>
    public class WebPageHandler : IWebPageHandler
    {
        private IDisposable _webLoadedEventSubscription;
        private Tuple<string, Action<string>> _runningOperation;
        private readonly IEventBus _eventBus;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="eventBus">A event bus instance</param>
        public WebPageHandler(IEventBus eventBus)
        {
            _eventBus = eventBus;
        }

        /// <summary>
        /// Register an Action to be invoked once the next Web Page has completed loading
        /// </summary>
        /// <param name="operationName">The name of the operation these page loaded actions relate to</param>
        /// <param name="webLoadedAction">Operation to be performed once the web page has been loaded</param>
        public void ExecuteAfterWebPageLoaded(string operationName, Action<string> webLoadedAction)
        {
            // Only one pending operation is held. A second call before a page loads replaces the
            // first, whose callback then never runs.
            _runningOperation = new Tuple<string, Action<string>>(operationName, webLoadedAction);

            // The subscription is made once. Later calls before a page load reuse it.
            if (_webLoadedEventSubscription == null)
            {
                _webLoadedEventSubscription = _eventBus.Connect<WebPageLoadedEvent>(OnWebLoadedEvent);
            }
        }

        private void OnWebLoadedEvent(WebPageLoadedEvent viewLoadedEvent)
        {
            // Unsubscribing before invoking means only the first page-loaded event after
            // registration runs the callback.
            _webLoadedEventSubscription.TryDispose();
            _webLoadedEventSubscription = null;

            //Once the running operation has been triggered, at this point the subscription stops listening to the Event Bus
            _runningOperation?.Item2(_runningOperation.Item1);
            _runningOperation = null;
        }
    }
}
