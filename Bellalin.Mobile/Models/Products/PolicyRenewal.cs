/*
 * A renewal offer: its optional date, the premium offered and the quote reference.
 */
using System;

namespace Bellalin.Mobile.Models.Products
{
    public class PolicyRenewal
    {
        public DateTime? RenewalDate { get; set; }

        public RegularPremium Premium { get; set; }

        public string QuoteReference { get; set; }
    }
}
