using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// Makes the commands of one kind of product card: open details, contact us, renew, call and
    /// manage online. The identifier is the card's secure policy or account number.
    /// </summary>
    public interface IDisplayDataCommandCreator
    {
        IAsyncCommand CreateViewDetailsCommand(Product product, string analyticsTag = null);

        IAsyncCommand CreateViewDetailsCommand(GroupAccount groupAccount, string analyticsTag = null);

        IAsyncCommand CreateContactUsCommand(string identifier);

        IAsyncCommand CreateRenewCommand(string identifier);

        IAsyncCommand CreateViewRenewCommand(string identifier = null);

        IAsyncCommand CreateCallCommand(PhoneNumber phoneNumber, string identifier);

        IAsyncCommand CreateWebManagementCommand(string identifier);
    }
}
