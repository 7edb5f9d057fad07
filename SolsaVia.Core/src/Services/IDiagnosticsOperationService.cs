/*
 * Marks the start and end of named diagnostics operations, and can optionally register for the web
 * page loaded event.
 */
namespace SolsaVia.Core.Services
{
    public interface IDiagnosticsOperationService
    {
        void OperationStarted(string operationName, bool registerForWebPageLoadedEvent = false);

        void OperationEnded(string operationName);

        void ExecuteAfterWebPageLoaded(string operationName);
    }
}
