/*
 * Splits a pension's funds into non-protected-rights and former-protected-rights lists.
 */
using System.Collections.Generic;
using System.Linq;

namespace Bellalin.Mobile.Models.Products
{
    public class PensionFunds
    {
        public IList<PensionFund> NonProtectedRightsFunds { get; set; } = new List<PensionFund>();

        public IList<PensionFund> FormerProtectedRightsFunds { get; set; } = new List<PensionFund>();

        /// <summary>
        /// False when the list is null or empty, because a null list makes the null-conditional
        /// yield null, which is not equal to true.
        /// </summary>
        public bool HasFormerProtectedRightsFunds => FormerProtectedRightsFunds?.Any() == true;
    }
}
