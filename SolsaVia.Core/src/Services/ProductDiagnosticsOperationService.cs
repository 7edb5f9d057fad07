using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Products;
using SolsaVia.Core.Analytics;

namespace SolsaVia.Core.Services
{
    /// <summary>
    /// A service to provide a simple wrapper for tracking product operations - encapsulating the standard logic to track operations.
    /// </summary>
    public class ProductDiagnosticsOperationService : DiagnosticsOperationService, IProductDiagnosticsOperationService
    {
        private readonly IProductOperationMapper _productOperationMapper;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="diagnosticsTracker"><see cref="IDiagnosticsTracker"/></param>
        /// <param name="webPageLoadedHandler">The handler that deals with after web page loaded action execution</param>
        /// <param name="productOperationMapper">A helper class that maps the type of products to their operation names</param>
        public ProductDiagnosticsOperationService(IDiagnosticsTracker diagnosticsTracker,
            IWebPageHandler webPageLoadedHandler,
            IProductOperationMapper productOperationMapper) : base(diagnosticsTracker, webPageLoadedHandler)
        {
            _productOperationMapper = productOperationMapper;
        }

        /// <summary>
        /// Start tracking an operation for a given product
        /// </summary>
        /// <param name="product">The product to track the operation against</param>
        /// <param name="operationTagFormat">the string format to use in generating the operation name</param>
        /// <param name="registerForWebPageLoadedEvent">Whether the caller wants to register for the event that fires when a page has loaded. The message bus is used to exchange this event</param>
        public void ProductOperationStarted(Product product, string operationTagFormat, bool registerForWebPageLoadedEvent = false)
        {
            // A null or empty mapped name skips tracking entirely, so products the mapper gives no
            // operation for start nothing.
            string operationName = GetProductOperationTag(product, operationTagFormat);

            if (operationName.IsNotNullOrEmpty())
            {
                OperationStarted(operationName, registerForWebPageLoadedEvent);
            }
        }

        /// <summary>
        /// End tracking an operation for a given product
        /// </summary>
        /// <param name="product">The product to track the operation against</param>
        /// <param name="operationTagFormat">the string format to use in generating the operation name</param>
        public void ProductOperationEnded(Product product, string operationTagFormat)
        {
            // Uses the same mapping as the start call. The product and format must match those
            // used to start, or a different operation name is ended.
            string operationName = GetProductOperationTag(product, operationTagFormat);

            if (operationName.IsNotNullOrEmpty())
            {
                OperationEnded(operationName);
            }

        }

        /// <summary>
        /// Will execute an action after the next web page has loaded
        /// </summary>
        /// <param name="product">The product to track the operation against</param>
        /// <param name="operationTagFormat">the string format to use in generating the operation name</param>
        public void ProductExecuteAfterWebPageLoaded(Product product, string operationTagFormat)
        {
            // A null or empty mapped name registers nothing, so no callback will end an operation
            // for this product.
            string operationName = GetProductOperationTag(product, operationTagFormat);

            if (operationName.IsNotNullOrEmpty())
            {
                ExecuteAfterWebPageLoaded(operationName);
            }
        }

        /// <summary>
        /// A null product or format throws here, before mapping, instead of being skipped like an
        /// empty mapped name.
        /// </summary>
        private string GetProductOperationTag(Product product, string operationTagFormat)
        {
            Throw.IfNull(product, nameof(product));
            Throw.IfNull(operationTagFormat, nameof(operationTagFormat));

            return _productOperationMapper.GetOperation(product, operationTagFormat);
        }
    }
}
