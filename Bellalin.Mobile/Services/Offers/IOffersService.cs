using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.Recommendations;

namespace Bellalin.Mobile.Services.Offers
{
    /// <summary>
    /// The offers the insurer recommends to the signed-in customer.
    /// </summary>
    public interface IOffersService
    {
        /// <summary>The offers tailored to this customer.</summary>
        Task<ServiceResult<IList<Recommendation>>> GetTailoredOffers();

        /// <summary>The new-business offers for products the customer does not hold yet.</summary>
        Task<ServiceResult<IList<Recommendation>>> GetNewBusinessOffers();
    }
}
