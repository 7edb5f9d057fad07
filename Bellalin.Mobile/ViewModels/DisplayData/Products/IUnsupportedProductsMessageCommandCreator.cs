/*
 * Supplies the command behind the message card about unsupported products.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.DisplayData.Products
{
    public interface IUnsupportedProductsMessageCommandCreator
    {
        IAsyncCommand CreateMessageCommand();
    }
}
