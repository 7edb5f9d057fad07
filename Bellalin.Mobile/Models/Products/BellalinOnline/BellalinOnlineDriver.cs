/*
 * Names one driver on an online motor policy and holds their NoClaimsDiscount.
 */
using Bellalin.Mobile.Behaviors.Authentication;

namespace Bellalin.Mobile.Models.Products.BellalinOnline
{
    public class BellalinOnlineDriver
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public NoClaimsDiscount NoClaimDiscount { get; set; }
    }
}
