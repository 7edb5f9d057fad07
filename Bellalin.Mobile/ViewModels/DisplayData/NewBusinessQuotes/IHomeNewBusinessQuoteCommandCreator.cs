/*
 * Gives the command that carries a saved home quote on into its purchase journey.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.NewBusinessQuotes;

namespace Bellalin.Mobile.ViewModels.DisplayData.NewBusinessQuotes
{
    public interface IHomeNewBusinessQuoteCommandCreator
    {
        IAsyncCommand GetPurchaseOnwardJourneyCommand(HomeNewBusinessQuote homeNewBusinessQuote);
    }
}
