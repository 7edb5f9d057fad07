/*
 * Supplies the command that the offers section header runs to view the offers.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.DisplayData.Offers
{
    public interface IOfferSectionHeaderCommandCreator
    {
        IAsyncCommand CreateViewOffersCommand();
    }
}
