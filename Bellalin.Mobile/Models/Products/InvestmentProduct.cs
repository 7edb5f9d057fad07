using System;

namespace Bellalin.Mobile.Models.Products
{
    /// <summary>
    /// An investment bond, ISA or similar holding.
    /// </summary>
    public class InvestmentProduct : Product
    {
        public decimal? FundValue { get; set; }

        public DateTime? FundValueDate { get; set; }

        public decimal SurrenderValue { get; set; }
    }
}
