/*
 * Chooses the display data mapper for a quote; NewBusinessQuoteDisplayDataBehavior treats a null
 * result as no items.
 */
using Bellalin.Mobile.Models.NewBusinessQuotes;

namespace Bellalin.Mobile.ViewModels.DisplayData.NewBusinessQuotes
{
    public interface INewBusinessQuoteMapperFactory
    {
        INewBusinessQuoteDisplayDataMapper GetMapperForQuote(NewBusinessQuote newBusinessQuote);
    }
}
