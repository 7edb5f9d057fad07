/*
 * Turns a product retrieval success event into an analytics tag that carries the retrieved
 * product's type, and yields no tag when the event has no product.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Interpreters
{
    /// <summary>
    /// Reports the product's type with the success; an event without a product reports nothing.
    /// </summary>
    public class ProductRetrievalSuccessAnalyticsInterpreter : BaseAnalyticsInterpreter<ProductRetrievalSuccessEvent>
    {
        protected override AnalyticsTag InterpretEvent(ProductRetrievalSuccessEvent toInterpret)
        {
            if (toInterpret.Product == null)
            {
                return null;
            }

            // ProductType is stored as the object itself rather than as text, so its final form is
            // left to whatever sends the context data.
            return new AnalyticsTag
            {
                Name = InterpreterTags.ProductRetrievalSuccessTag,
                ContextData = new Dictionary<string, object>
                {
                    { TagResources.ContextKeys.ProductTypeKey, toInterpret.Product.ProductType }
                }
            };
        }
    }
}
