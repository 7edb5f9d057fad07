using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.PlatformAccount;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Navigation;

namespace Bellalin.Mobile.ViewModels.DisplayData.Products
{
    /// <summary>
    /// Commands of locked cards: they start the unlock journey for the policy or account.
    /// </summary>
    public interface ILockedCommandCreator
    {
        IAsyncCommand CreateLockedPolicyCommand(Product product, ISimpleNavigator navigator);

        IAsyncCommand CreateLockedAccountCommand(Account account, ISimpleNavigator navigator);
    }
}
