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
    /// employer) opens them as workplace. Without sub-accounts (their retrieval failed) it offers
    /// to call or manage the account online instead.
    /// </summary>
    public class PlatformAccountDisplayDataMapper : IPlatformAccountDisplayDataMapper
    {
        private readonly IPlatformSubAccountDisplayDataCommandCreator _subAccountCommandCreator;
        private readonly IDisplayDataCommandCreatorFactory _commandCreatorFactory;

        public PlatformAccountDisplayDataMapper(IPlatformSubAccountDisplayDataCommandCreator subAccountCommandCreator,
            IDisplayDataCommandCreatorFactory commandCreatorFactory)
        {
            _subAccountCommandCreator = subAccountCommandCreator;
            _commandCreatorFactory = commandCreatorFactory;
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
            var displayData = new CardDisplayData
            {
                Tag = account.SecureAccountNumber,
                Elements = elements
            };
            if (account.SubAccounts.Count == 0)
            {
                var commandCreator = _commandCreatorFactory.GetDisplayDataCommandCreator(DisplayDataType.AMPMyMoneyPlatformAccount);
                displayData.AddActions(null, null, null, commandCreator.CreateCallCommand(PhoneNumber.Provider, account.AccountNumber),
                    commandCreator.CreateWebManagementCommand(account.SecureAccountNumber));
            }

            return displayData;
        }
    }
}
