using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Recommendations;

namespace Bellalin.Mobile.ViewModels.DisplayData.Offers
{
    /// <summary>
    /// An offer card made from a recommendation, with the command its tap runs.
    /// </summary>
    public class RecommendedOffer : BaseTappableDisplayData
    {
        public RecommendedOffer(Recommendation recommendation, IAsyncCommand offerTappedCommand)
        {
            Recommendation = recommendation;
            DisplayDataTappedCommand = offerTappedCommand;
        }

        public Recommendation Recommendation { get; }
    }
}
