using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Recommendations;

namespace Bellalin.Mobile.ViewModels.DisplayData.Offers.NewBusiness
{
    /// <summary>
    /// Commands of new-business offers: the command for tapping an offer. (The app's NewBusinessOfferCommandCreator
    /// also builds the detail and user-action commands; they are not part of this interface.)
    /// </summary>
    public interface INewBusinessOfferCommandCreator
    {
        IAsyncCommand CreateNewBusinessCommandForOffer(Recommendation recommendation, string pageTag);
    }
}
