/*
 * Builds the header element for retrieving an existing quote, pairing two fixed product strings
 * with a command from the injected creator and fixed margins.
 */
using Bellalin.Mobile.Presentation.Elements;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Explore;

namespace SolsaVia.Core.Mappers
{
    public class FindQuoteHeaderMapper : IFindQuoteHeaderMapper
    {
        public FindQuoteHeaderMapper (IFindQuoteHeaderCommandCreator findQuoteHeaderCommandCreator)
        {
            _findQuoteHeaderCommandCreator = findQuoteHeaderCommandCreator;
        }

        /// <summary>
        /// CreateCommand is called on every invocation and the third argument is null; margins are
        /// large in the first three positions and medium in the last.
        /// </summary>
        public ElementLargeActionViewModel CreateQuoteHeader ()
        {
            return new ElementLargeActionViewModel (
                ProductStrings.AlreadyHaveQuote,
                ProductStrings.RetrieveHere,
                null,
                _findQuoteHeaderCommandCreator.CreateCommand (),
                new ElementMargins (ElementMargin.Large, ElementMargin.Large, ElementMargin.Large, ElementMargin.Medium)
                );
        }

        #region Fields

        private readonly IFindQuoteHeaderCommandCreator _findQuoteHeaderCommandCreator;

        #endregion
    }
}
