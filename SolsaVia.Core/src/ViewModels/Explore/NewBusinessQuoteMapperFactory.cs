using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Models.NewBusinessQuotes;
using Bellalin.Mobile.ViewModels.DisplayData.NewBusinessQuotes;

namespace SolsaVia.Core.ViewModels.Explore
{
    /// <summary>
    /// Picks a quote display mapper by the runtime type of a quote and resolves it by registration
    /// name from the shared app container.
    /// </summary>
    public class NewBusinessQuoteMapperFactory: INewBusinessQuoteMapperFactory
    {
        public INewBusinessQuoteDisplayDataMapper GetMapperForQuote(NewBusinessQuote newBusinessQuote)
        {
            // The Motor check comes first. A null quote fails both `is` tests, so it falls through
            // to the null return.
            if (newBusinessQuote is MotorNewBusinessQuote)
            {
                return AppContainerProxy.Instance.GetInstance<INewBusinessQuoteDisplayDataMapper>("MotorNewBusinessQuoteDisplayDataMapper");
            }

            if (newBusinessQuote is HomeNewBusinessQuote)
            {
                return AppContainerProxy.Instance.GetInstance<INewBusinessQuoteDisplayDataMapper>("HomeNewBusinessQuoteDisplayDataMapper");
            }

            // Any quote that is neither motor nor home gets no mapper; callers must handle null.
            return null;
        }
    }
}
