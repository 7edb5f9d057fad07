/*
 * Describes one platform account with both its plain and secure account numbers, a valuation that
 * may be null and an IsDpaLocked flag; its wrappers sit in SubAccounts, a list that starts empty
 * rather than null.
 */
using System.Collections.Generic;

namespace Bellalin.Mobile.Models.PlatformAccount
{
    /// <summary>
    /// A platform account; workplace accounts carry the employer's name.
    /// </summary>
    public class Account
    {
        public string AccountNumber { get; set; }

        public string SecureAccountNumber { get; set; }

        public string DisplayName { get; set; }

        public string EmployerName { get; set; }

        public string ProductGroup { get; set; }

        public decimal? Valuation { get; set; }

        public bool IsDpaLocked { get; set; }

        public IList<SubAccount> SubAccounts { get; set; } = new List<SubAccount>();
    }
}
