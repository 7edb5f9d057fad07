using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.NewBusinessQuotes;

namespace Bellalin.Mobile.Services.Quotes
{
    /// <summary>
    /// The new-business quotes the signed-in customer saved.
    /// </summary>
    public interface IQuotesService
    {
        /// <summary>The saved quotes still open (MotorNewBusinessQuote / HomeNewBusinessQuote), most recent first.</summary>
        Task<ServiceResult<IList<NewBusinessQuote>>> GetQuotes();

        /// <summary>One saved quote in full, by its reference.</summary>
        Task<ServiceResult<NewBusinessQuote>> GetQuote(string quoteReference);
    }
}
