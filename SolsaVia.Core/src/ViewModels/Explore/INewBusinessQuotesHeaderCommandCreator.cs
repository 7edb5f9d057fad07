/*
 * Creates the IAsyncCommand for a single new business quote header from its QuoteDetail.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.NewBusiness;

namespace SolsaVia.Core.ViewModels.Explore
{
    public interface INewBusinessQuotesHeaderCommandCreator
    {
        IAsyncCommand GetCommand(QuoteDetail quote);
    }
}
