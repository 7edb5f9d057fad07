/*
 * Commands for one Norravo group product card: dashboard and messages take the product itself,
 * while web management and call take a policy number string.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    public interface INorravoGroupProductDisplayDataCommandCreator
    {
        IAsyncCommand CreateDashboardCommand(GroupProduct product);

        IAsyncCommand CreateMessagesCommand(GroupProduct product);

        IAsyncCommand CreateWebManagementCommand(string policyNumber);

        IAsyncCommand CreateCallCommand(PhoneNumber phoneNumber, string policyNumber);
    }
}
