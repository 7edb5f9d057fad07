/*
 * Private health insurance data added to the shared policy fields: member number, a row per
 * dependant member, underwriting type, excess, outpatient limit and current spend. The outpatient
 * benefit is plain text rather than a title/value row.
 */
using System.Collections.Generic;

namespace SolsaVia.Core.Models.DisplayData.Products
{
    public class PrivateHealthInsuranceDisplayData : ProductDisplayData
    {
        public ProductDisplayDataItem MemberNumber { get; set; }

        public IList<ProductDisplayDataItem> DependantMembers { get; set; }

        public ProductDisplayDataItem UnderwritingType { get; set; }

        public ProductDisplayDataItem OutpatientLimit { get; set; }

        public ProductDisplayDataItem OutpatientCurrentSpend { get; set; }

        public ProductDisplayDataItem Excess { get; set; }

        public string OutpatientBenefit { get; set; }
    }
}
