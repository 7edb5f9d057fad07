/*
 * Maps every completed retrieval of products to its fixed analytics tag; the event's contents are
 * not read.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class ProductsRetrievalCompletedAnalyticsInterpreter : BaseAnalyticsInterpreter<ProductsRetrievalCompletedEvent>
    {
        protected override AnalyticsTag InterpretEvent(ProductsRetrievalCompletedEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.ProductsRetrievalCompletedTag };
    }
}
