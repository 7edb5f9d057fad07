/*
 * Product kinds of saved quotes; declaration order puts Motor before Home in listings.
 */
namespace Bellalin.Mobile.Behaviors.NewBusiness
{
    public enum QuoteType
    {
        Motor,
        Home
    }
}
