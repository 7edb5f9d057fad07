using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Commands
{
    /// <summary>
    /// Like INavigationCommandCreator, but a command ignores taps that come while it runs and for a
    /// moment after, so a double tap opens one screen.
    /// </summary>
    public interface ISingleUseNavigationCommandCreator
    {
        IAsyncCommand CreateProductNavigationCommand<TViewModel>(Product product, string analyticsTag = null)
            where TViewModel : IMvxViewModel;

        /// <summary>Opens a group account's screen with its account number (SubscriptionNumberNavigationData).</summary>
        IAsyncCommand CreateGroupAccountNavigationCommand<TViewModel>(GroupAccount groupAccount, string analyticsTag = null)
            where TViewModel : IMvxViewModel;
    }
}
