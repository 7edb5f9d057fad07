using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Models.Recommendations;
using Bellalin.Mobile.ViewModels.Navigation.Data;

namespace Bellalin.Mobile.ViewModels.DisplayData.Offers
{
    /// <summary>
    /// Commands of an offer's page: the offer itself, its user actions and its detail pages; each
    /// may be null (nothing to run).
    /// </summary>
    public interface IOfferCommandFactory
    {
        IAsyncCommand CreateCommandForRecommendation(Recommendation recommendation, bool isTailoredOffer);

        IAsyncCommand CreateCommandForUserAction(UserAction userAction, Context context, string recommendationId);

        IAsyncCommand CreateCommandForDetail(Detail detail, Context context, string recommendationId);
    }
}
