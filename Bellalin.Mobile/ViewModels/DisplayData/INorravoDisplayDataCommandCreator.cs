using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// Commands that open the Norravo workplace site, for the whole account or for one product.
    /// </summary>
    public interface INorravoDisplayDataCommandCreator
    {
        IAsyncCommand CreateDashboardCommand();

        IAsyncCommand CreateDashboardCommand(GroupProduct groupProduct);

        IAsyncCommand CreateMessagesCommand();

        IAsyncCommand CreateMessagesCommand(GroupProduct groupProduct);
    }
}
