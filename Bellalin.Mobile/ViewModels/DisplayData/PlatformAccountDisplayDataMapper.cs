using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.PlatformAccount;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// Card of a platform (money) account: its name and account number, then its sub-accounts
    /// (name, number and value), each opening its details; a workplace account (one with an
    /// employer) opens them as workplace.
    /// </summary>
    public class PlatformAccountDisplayDataMapper : IPlatformAccountDisplayDataMapper
    {
        private readonly IPlatformSubAccountDisplayDataCommandCreator _subAccountCommandCreator;

        public PlatformAccountDisplayDataMapper(IPlatformSubAccountDisplayDataCommandCreator subAccountCommandCreator)
        {
            _subAccountCommandCreator = subAccountCommandCreator;
        }

        public CardDisplayData GetDisplayData(Account account)
        {
            var isWorkplace = !string.IsNullOrEmpty(account.EmployerName);
            var elements = new List<ElementViewModel>
            {
                new ElementTextViewModel(account.DisplayName, ElementTextStyle.Title),
                new ElementTextViewModel(account.AccountNumber, ElementTextStyle.Detail)
            };
            elements.AddRange(account.SubAccounts.Select(subAccount => new ElementLargeActionViewModel(subAccount.DisplayName, subAccount.AccountNumber,
                command: _subAccountCommandCreator.CreateDetailsCommand(subAccount, isWorkplace),
                additionalInfoText: subAccount.Valuation?.ToCurrencyString())));
            return new CardDisplayData
            {
                Tag = account.SecureAccountNumber,
                Elements = elements
            };
        }
    }
}
