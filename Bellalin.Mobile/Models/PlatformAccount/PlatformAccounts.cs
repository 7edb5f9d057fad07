using System.Collections.Generic;

namespace Bellalin.Mobile.Models.PlatformAccount
{
    /// <summary>
    /// The customer's accounts on investment platforms.
    /// </summary>
    public class PlatformAccounts
    {
        public IList<Account> MyMoneyAccounts { get; set; } = new List<Account>();
    }
}
