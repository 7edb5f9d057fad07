using System.Collections.Generic;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Models.Pension
{
    /// <summary>
    /// What the customer has chosen so far in the single payment journey into a pension.
    /// </summary>
    public class SinglePaymentSession
    {
        public PensionProduct PensionProduct { get; set; }

        public IList<Fund> FundAllocations { get; set; } = new List<Fund>();

        public InvestmentApproach InvestmentApproach { get; set; }

        public bool AllowFundsAllocationEdit { get; set; }

        public bool IsEligibleForTaxRelief { get; set; }

        public ValidationCriteria ValidationCriteria { get; set; }

        public decimal PaymentAmount { get; set; }

        public decimal TaxReliefAmount { get; set; }

        public PaymentMethod PaymentMethod { get; set; }

        /// <summary>
        /// Where the money comes from, as the customer described it.
        /// </summary>
        public string FundSource { get; set; }

        public string EmploymentStatus { get; set; }

        /// <summary>The payment request as the insurer recorded it, once it was sent.</summary>
        public Bellalin.Mobile.Services.Pension.Model.SinglePaymentRequestResult PaymentRequest { get; set; }
    }
}
