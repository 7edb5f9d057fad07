/*
 * Maps a list of new business quotes to a list of large action elements for the quotes header.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Behaviors.NewBusiness;
using Bellalin.Mobile.Models.Menu;
using Bellalin.Mobile.Presentation.Elements;

namespace SolsaVia.Core.ViewModels.Explore
{
    public interface INewBusinessQuotesHeaderMapper
    {
        IList<ElementLargeActionViewModel> CreateQuoteHeader(IList<QuoteDetail> quotes);
    }
}
