using System.Collections.Generic;
using Bellalin.Mobile.Models.Recommendations;

namespace Bellalin.Mobile.ViewModels.DisplayData.Offers.NewBusiness
{
    public interface INewBusinessOfferCreator
    {
        /// <summary>
        /// The offers of the category made from the recommendations, in their order.
        /// </summary>
        IList<RecommendedOffer> CreateNewBusinessOffer(IList<Recommendation> recommendations, OfferCategory offerCategory, string pageTag);
    }
}
