using System;

namespace Bellalin.Mobile.Models.Products
{
    public class RenewableInsuranceProduct : StatableInsuranceProduct
    {
        public RegularPremium Premium { get; set; }

        public DateTime? RenewalDate { get; set; }

        /// <summary>
        /// The renewal offered for the policy; null while none is offered.
        /// </summary>
        public PolicyRenewal Renewal { get; set; }

        /// <summary>
        /// The Bellalin Plus subscription the policy belongs to, if any.
        /// </summary>
        public string SubscriptionNumber { get; set; }

        public Tier Tier { get; set; }

        /// <summary>
        /// A Bellalin Plus policy is one held under a Bellalin Plus subscription.
        /// </summary>
        public bool IsBellalinPlusVariant() => !string.IsNullOrWhiteSpace(SubscriptionNumber);
    }
}
