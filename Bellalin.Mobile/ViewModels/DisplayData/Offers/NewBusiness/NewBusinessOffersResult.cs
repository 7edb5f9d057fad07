/*
 * Pairs the retrieval state of new-business offers with the recommendations fetched; a null list
 * is replaced by an empty one, so Recommendations is never null.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.NewBusinessOffers;
using Bellalin.Mobile.Models.Recommendations;

namespace Bellalin.Mobile.ViewModels.DisplayData.Offers.NewBusiness
{
    public class NewBusinessOffersResult
    {
        public NewBusinessOffersResult(NewBusinessOffersRetrievalState status, IList<Recommendation> recommendations = null)
        {
            Status = status;
            Recommendations = recommendations ?? new List<Recommendation>();
        }

        public NewBusinessOffersRetrievalState Status { get; }

        public IList<Recommendation> Recommendations { get; }
    }
}
