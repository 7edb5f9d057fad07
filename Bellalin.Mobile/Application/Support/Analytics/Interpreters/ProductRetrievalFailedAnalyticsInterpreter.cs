/*
 * Maps every failed product retrieval event to its fixed analytics tag, without reading any field
 * of the event.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class ProductRetrievalFailedAnalyticsInterpreter : BaseAnalyticsInterpreter<ProductRetrievalFailedEvent>
    {
        protected override AnalyticsTag InterpretEvent(ProductRetrievalFailedEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.ProductRetrievalFailedTag };
    }
}
