/*
 * Carries the retrieved Product, null unless the sender sets it.
 */
using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.Models.Events
{
    public class ProductRetrievalSuccessEvent
    {
        public Product Product { get; set; }
    }
}
