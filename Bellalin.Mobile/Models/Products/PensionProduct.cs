/*
 * A pension with its provider, fund value, funds, payments and transfer breakdown, plus helpers
 * that test the provider name.
 */
using System;
using System.Collections.Generic;

namespace Bellalin.Mobile.Models.Products
{
    public class PensionProduct : Product
    {
        private const string PeltaViaProvider = "PeltaVia";

        /// <summary>
        /// Who administers the pension, e.g. "MyMoney", "Unisure", "Administrator", "Diligenta",
        /// "PeltaVia".
        /// </summary>
        public string PensionProvider { get; set; }

        public bool HasFundValue { get; set; }

        public decimal? FundValue { get; set; }

        public DateTime? FundValueDate { get; set; }

        public bool HasTaxRelief { get; set; }

        public PensionFunds Funds { get; set; }

        public IList<PensionPayment> Payments { get; set; } = new List<PensionPayment>();

        public TransferValueBreakdown TransferValueBreakdown { get; set; }

        /// <summary>
        /// Compares ignoring case, so "peltavia" matches "PeltaVia". Two nulls compare equal, and a
        /// null provider never matches a non-null argument.
        /// </summary>
        public bool IsPensionWithProvider(string provider) =>
            string.Equals(PensionProvider, provider, StringComparison.OrdinalIgnoreCase);

        public bool IsPeltaViaPension() => IsPensionWithProvider(PeltaViaProvider);

        /// <summary>
        /// Only mirrors HasTaxRelief; nothing is derived from the payments.
        /// </summary>
        public bool IsEligibleForTaxRelief() => HasTaxRelief;
    }
}
