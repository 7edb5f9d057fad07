/*
 * Maps every aborted product retrieval event to its fixed analytics tag, sending no data from the
 * event.
 */
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    public class ProductRetrievalAbortedAnalyticsInterpreter : BaseAnalyticsInterpreter<ProductRetrievalAbortedEvent>
    {
        protected override AnalyticsTag InterpretEvent(ProductRetrievalAbortedEvent toInterpret) =>
            new AnalyticsTag { Name = InterpreterTags.ProductRetrievalAbortedTag };
    }
}
