using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.Recommendations;

namespace Bellalin.Mobile.Behaviors.TailoredOffers
{
    public interface ITailoredOffersBehavior
    {
        /// <summary>
        /// The stored tailored offer with this creative id, or null.
        /// </summary>
        Task<Recommendation> GetTailoredOfferForIdentifier(string creativeId);

        Task ClearTailoredOffers();

        /// <summary>
        /// The stored tailored offers, in the order the insurer listed them.
        /// </summary>
        Task<IList<Recommendation>> GetTailoredOffers();
    }
}
