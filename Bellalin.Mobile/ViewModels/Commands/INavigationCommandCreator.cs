using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Commands
{
    /// <summary>
    /// Commands that open a product's screen with the product's policy numbers as navigation data
    /// (PolicyNumberNavigationData), reporting analyticsTag first when one is given.
    /// </summary>
    public interface INavigationCommandCreator
    {
        IAsyncCommand CreateProductNavigationCommand<TViewModel>(Product product, string analyticsTag = null)
            where TViewModel : IMvxViewModel;
    }
}
