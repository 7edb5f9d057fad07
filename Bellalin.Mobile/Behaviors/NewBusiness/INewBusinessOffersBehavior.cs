using System.Threading.Tasks;
using Bellalin.Mobile.Models.Recommendations;
using Bellalin.Mobile.ViewModels.DisplayData.Offers.NewBusiness;

namespace Bellalin.Mobile.Behaviors.NewBusiness
{
    public interface INewBusinessOffersBehavior
    {
        Task<NewBusinessOffersResult> GetNewBusinessOffers();

        /// <summary>
        /// The stored offer with this creative id, or null.
        /// </summary>
        Recommendation GetOfferForIdentifier(string creativeId);
    }
}
