/*
 * Creates a large action element for the find-quote header.
 */
using Bellalin.Mobile.Presentation.Elements;

namespace SolsaVia.Core.ViewModels.Explore
{
    public interface IFindQuoteHeaderMapper
    {
        ElementLargeActionViewModel CreateQuoteHeader();
    }
}
