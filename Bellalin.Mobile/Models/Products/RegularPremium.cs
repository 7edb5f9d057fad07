using System;

namespace Bellalin.Mobile.Models.Products
{
    /// <summary>
    /// A premium paid at a regular frequency: Value per payment, NextInstallment when known.
    /// </summary>
    public class RegularPremium
    {
        public decimal Value { get; set; }

        public Frequency PaymentFrequency { get; set; }

        public decimal? NextInstallment { get; set; }

        public DateTime? NextPaymentDate { get; set; }
    }
}
