/*
 * Fetches the two lists of recommended offers through the shared HTTP client. The two public
 * methods differ only in their route and share GetList, which either passes on the server's error
 * or returns the list read from the JSON by ServiceModelReader.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.Recommendations;
using Bellalin.Mobile.Services.Customer;
using Bellalin.Mobile.Services.Http;
using Newtonsoft.Json.Linq;

namespace Bellalin.Mobile.Services.Offers
{
    public class OffersService : BaseHttpService, IOffersService
    {
        public OffersService(IHttpServiceClient http) : base(http)
        {
        }

        public Task<ServiceResult<IList<Recommendation>>> GetTailoredOffers() => GetList("api/offers/tailored");

        public Task<ServiceResult<IList<Recommendation>>> GetNewBusinessOffers() => GetList("api/offers/new-business");

        private async Task<ServiceResult<IList<Recommendation>>> GetList(string path)
        {
            var answer = await Http.GetAsync<JToken>(path).ConfigureAwait(false);
            if (answer.Error != null)
            {
                return new ServiceResult<IList<Recommendation>>(answer.Error);
            }

            // A null read becomes an empty list, so on success ResultData is never null.
            return new ServiceResult<IList<Recommendation>>(ServiceModelReader.Read<List<Recommendation>>(answer.ResultData) ?? new List<Recommendation>());
        }
    }
}
