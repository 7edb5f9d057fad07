/*
 * No error details; signals only that a product retrieval failed.
 */
namespace Bellalin.Mobile.Models.Events
{
    public class ProductRetrievalFailedEvent
    {
    }
}
