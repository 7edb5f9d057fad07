/*
 * Mirrors the diagnostics operation calls, but each call takes a product and an operation tag
 * format string instead of a fixed operation name.
 */
using Bellalin.Mobile.Models.Products;

namespace SolsaVia.Core.Services
{
    public interface IProductDiagnosticsOperationService
    {
        void ProductOperationStarted(Product product, string operationTagFormat, bool registerForWebPageLoadedEvent = false);

        void ProductOperationEnded(Product product, string operationTagFormat);

        void ProductExecuteAfterWebPageLoaded(Product product, string operationTagFormat);
    }
}
