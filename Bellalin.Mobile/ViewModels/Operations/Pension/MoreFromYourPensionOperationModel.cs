/*
 * Supplies the product whose name heads the page and the command its one button runs.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public class MoreFromYourPensionOperationModel
    {
        public PensionProduct PensionProduct { get; set; }

        public IAsyncCommand<string> MoreFromYourPensionAction { get; set; }
    }
}
