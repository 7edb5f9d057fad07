using System.Collections.Generic;
using Bellalin.Mobile.Models.PlatformAccount;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// Card of a platform (money) account: its name and account number. Without sub-accounts (their
    /// retrieval failed) it offers to call or manage the account online instead.
    /// </summary>
    public class PlatformAccountDisplayDataMapper : IPlatformAccountDisplayDataMapper
    {
        private readonly IDisplayDataCommandCreatorFactory _commandCreatorFactory;

        public PlatformAccountDisplayDataMapper(IDisplayDataCommandCreatorFactory commandCreatorFactory)
        {
            _commandCreatorFactory = commandCreatorFactory;
        }

        public CardDisplayData GetDisplayData(Account account)
        {
            var displayData = new CardDisplayData
            {
                Tag = account.SecureAccountNumber,
                Elements = new List<ElementViewModel>
                {
                    new ElementTextViewModel(account.DisplayName, ElementTextStyle.Title),
                    new ElementTextViewModel(account.AccountNumber, ElementTextStyle.Detail)
                }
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
