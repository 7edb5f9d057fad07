using System.Collections.Generic;
using Bellalin.Mobile.Models.PlatformAccount;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// Card of a platform (money) account: its name and account number.
    /// </summary>
    public class PlatformAccountDisplayDataMapper : IPlatformAccountDisplayDataMapper
    {
        public CardDisplayData GetDisplayData(Account account)
        {
            return new CardDisplayData
            {
                Tag = account.SecureAccountNumber,
                Elements = new List<ElementViewModel>
                {
                    new ElementTextViewModel(account.DisplayName, ElementTextStyle.Title),
                    new ElementTextViewModel(account.AccountNumber, ElementTextStyle.Detail)
                }
            };
        }
    }
}
