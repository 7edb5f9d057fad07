/*
 * Maps one group account to a dashboard card made of two text elements: the display name, then the
 * account number. Both elements are keyed by the secure account number. With a command creator,
 * the card also gets a tap command and up to three buttons. Without one, the card only displays
 * the account.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts
{
    /// <summary>
    /// Card of a workplace group account: its name and account number, tapping opens its details; its
    /// creator's contact, call and manage-online actions are offered as buttons.
    /// </summary>
    public static class GroupAccountCardMapper
    {
        public static CardDisplayData GetDisplayData(GroupAccount groupAccount, IDisplayDataCommandCreator commandCreator)
        {
            // The Tag and each element's DataContext are set to the secure account number, so the
            // factory's tag lookup can find this card by it.
            var displayData = new CardDisplayData
            {
                Tag = groupAccount.SecureAccountNumber,
                Elements = new List<ElementViewModel>
                {
                    new ElementTextViewModel(groupAccount.DisplayName, ElementTextStyle.Title) { DataContext = groupAccount.SecureAccountNumber },
                    new ElementTextViewModel(groupAccount.AccountNumber, ElementTextStyle.Detail) { DataContext = groupAccount.SecureAccountNumber }
                }
            };
            if (commandCreator != null)
            {
                displayData.DisplayDataTappedCommand = commandCreator.CreateViewDetailsCommand(groupAccount);
                // Renew and view-renewal are passed as null, so those two buttons are never added.
                displayData.AddActions(commandCreator.CreateContactUsCommand(groupAccount.AccountNumber), null, null,
                    commandCreator.CreateCallCommand(PhoneNumber.Provider, groupAccount.AccountNumber),
                    commandCreator.CreateWebManagementCommand(groupAccount.AccountNumber));
            }

            return displayData;
        }
    }
}
