/*
 * Creates an information popup command from a title and display items. The actionTag parameter is
 * optional and defaults to null.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;
using SolsaVia.Core.Models.DisplayData;

namespace SolsaVia.Core.ViewModels.Products.Command
{
    public interface IInformationPopupCommandFactory
    {
        IAsyncCommand CreateInformationPopupCommand(string title, List<ProductDisplayDataItem> content, string actionTag = null);
    }
}
