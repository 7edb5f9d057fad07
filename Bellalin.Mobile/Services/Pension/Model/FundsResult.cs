using System.Collections.Generic;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Services.Pension.Model
{
    /// <summary>
    /// The funds a pension's payments are invested in, and whether the customer may change the
    /// split for a single payment.
    /// </summary>
    public class FundsResult
    {
        public PensionResponseStatus Status { get; set; }

        public IList<Fund> Funds { get; set; } = new List<Fund>();

        public InvestmentApproach InvestmentApproach { get; set; }

        public bool AllowFundsAllocationEdit { get; set; }
    }
}
