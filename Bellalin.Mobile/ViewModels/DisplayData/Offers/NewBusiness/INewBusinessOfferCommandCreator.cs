using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Recommendations;

namespace Bellalin.Mobile.ViewModels.DisplayData.Offers.NewBusiness
{
    /// <summary>
    /// Commands of new-business offers. The detail and user-action commands
    /// (CreateNewBusinessCommandForDetail(Detail, Context, string), CreateNewBusinessCommandForUserAction(UserAction,
    /// Context, string)) join this interface once Recommendation's Context model exists.
    /// </summary>
    public interface INewBusinessOfferCommandCreator
    {
        IAsyncCommand CreateNewBusinessCommandForOffer(Recommendation recommendation, string pageTag);
    }
}
