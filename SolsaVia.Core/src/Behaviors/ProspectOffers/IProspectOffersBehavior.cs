/*
 * Declares an asynchronous fetch of prospect offers wrapped in a Result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.Results;
using SolsaVia.Core.Models;

namespace SolsaVia.Core.Behaviors.ProspectOffers
{
    public interface IProspectOffersBehavior
    {
        Task<Result<IList<ProspectOffer>>> GetProspectOffers();
    }
}
