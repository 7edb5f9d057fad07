/*
 * A private health policy with its member number, documents reference, underwriting type and lists
 * of limits and dependants that start empty. Limits is a concrete List, while Dependants is an
 * IList.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Date;

namespace Bellalin.Mobile.Models.Products
{
    public class PrivateHealthInsuranceProduct : InsuranceProduct
    {
        public string MemberNumber { get; set; }

        /// <summary>
        /// The reference the policy documents journey is opened with.
        /// </summary>
        public string DocumentsReference { get; set; }

        public UnderwritingType UnderwritingType { get; set; }

        public List<Limit> Limits { get; set; } = new List<Limit>();

        public IList<Dependant> Dependants { get; set; } = new List<Dependant>();
    }
}
