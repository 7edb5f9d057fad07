using Bellalin.Mobile.Application.Support.Diagnostics;

namespace SolsaVia.Core.Services
{
    /// <summary>
    /// A service to provide a simple wrapper  for operation tracking - encapsulating any logic to track page loaded operations
    /// </summary>
    public class DiagnosticsOperationService : IDiagnosticsOperationService
    {
        private readonly IDiagnosticsTracker _diagnosticsTracker;
        private readonly IWebPageHandler _webPageHandler;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="diagnosticsTracker"><see cref="IDiagnosticsTracker"/></param>
        /// <param name="webPageHandler"><see cref="IWebPageHandler"/></param>
        public DiagnosticsOperationService(IDiagnosticsTracker diagnosticsTracker, IWebPageHandler webPageHandler)
        {
            _diagnosticsTracker = diagnosticsTracker;
            _webPageHandler = webPageHandler;
        }

        /// <summary>
        /// Start tracking an operation
        /// </summary>
        /// <param name="operationName">The name of the operation to start tracking</param>
        /// <param name="registerForWebPageLoadedEvent">Whether the caller wants to register for the event that fires when a page has loaded. The message bus is used to exchange this event</param>
        public void OperationStarted(string operationName, bool registerForWebPageLoadedEvent = false)
        {
            // The operation is registered with the tracker before any page-loaded hook is set up,
            // so a callback that ends it always finds it already started.
            _diagnosticsTracker.GetOperationPerformanceTracker().OperationStarted(operationName);

            if (registerForWebPageLoadedEvent)
            {
                // OperationEnded is handed over as the callback, so the timing stops when the next
                // web page loads rather than at an explicit end call.
                ExecuteAfterWebPageLoaded(operationName);
            }
        }

        /// <summary>
        /// End tracking an operation
        /// </summary>
        /// <param name="operationName">The name of the operation to end tracking</param>
        public void OperationEnded(string operationName) => _diagnosticsTracker.GetOperationPerformanceTracker().OperationEnded(operationName);

        /// <summary>
        /// Will execute an action after the next web page has loaded
        /// </summary>
        /// <param name="operationName">The name of the operation</param>
        public void ExecuteAfterWebPageLoaded(string operationName) => _webPageHandler.ExecuteAfterWebPageLoaded(operationName, OperationEnded);
    }
}
