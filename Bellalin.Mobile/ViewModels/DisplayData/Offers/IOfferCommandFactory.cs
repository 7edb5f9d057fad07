using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Recommendations;

namespace Bellalin.Mobile.ViewModels.DisplayData.Offers
{
    /// <summary>
    /// Commands of an offer's page. The user-action and detail commands
    /// (CreateCommandForUserAction(UserAction, Context, string), CreateCommandForDetail(Detail, Context, string))
    /// join this interface once Recommendation's Context model exists.
    /// </summary>
    public interface IOfferCommandFactory
    {
        IAsyncCommand CreateCommandForRecommendation(Recommendation recommendation, bool isTailoredOffer);
    }
}
