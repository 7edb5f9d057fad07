/*
 * Fetches the customer's saved quotes through the shared HTTP client as raw JSON and reads them
 * with ServiceModelReader into the NewBusinessQuote types. A failed request returns the HTTP
 * answer's error unchanged.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.NewBusinessQuotes;
using Bellalin.Mobile.Services.Customer;
using Bellalin.Mobile.Services.Http;
using Newtonsoft.Json.Linq;

namespace Bellalin.Mobile.Services.Quotes
{
    public class QuotesService : BaseHttpService, IQuotesService
    {
        public QuotesService(IHttpServiceClient http) : base(http)
        {
        }

        /// <summary>
        /// On success ResultData is never null, because a null read becomes an empty list.
        /// </summary>
        public async Task<ServiceResult<IList<NewBusinessQuote>>> GetQuotes()
        {
            var answer = await Http.GetAsync<JToken>("api/quotes").ConfigureAwait(false);
            if (answer.Error != null)
            {
                return new ServiceResult<IList<NewBusinessQuote>>(answer.Error);
            }

            // "$type" picks MotorNewBusinessQuote or HomeNewBusinessQuote (see ModelTypeBinder).
            return new ServiceResult<IList<NewBusinessQuote>>(ServiceModelReader.Read<List<NewBusinessQuote>>(answer.ResultData) ?? new List<NewBusinessQuote>());
        }

        /// <summary>
        /// A null reference is sent as an empty segment, so the request goes to api/quotes/ rather
        /// than throwing. Unlike the list, a successful answer here may still carry null result
        /// data when the body reads as nothing.
        /// </summary>
        public async Task<ServiceResult<NewBusinessQuote>> GetQuote(string quoteReference)
        {
            var answer = await Http.GetAsync<JToken>("api/quotes/" + Uri.EscapeDataString(quoteReference ?? string.Empty)).ConfigureAwait(false);
            return answer.Error != null
                ? new ServiceResult<NewBusinessQuote>(answer.Error)
                : new ServiceResult<NewBusinessQuote>(ServiceModelReader.Read<NewBusinessQuote>(answer.ResultData));
        }
    }
}
