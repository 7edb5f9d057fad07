using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Behaviors.Quote
{
    /// <summary>
    /// Builds the URLs of the insurer's online quote journeys (opened in the app's web view).
    /// </summary>
    public interface IQuoteWebJourneyBehavior
    {
        /// <summary>
        /// A quote journey pre-filled with what is known about the signed-in customer.
        /// </summary>
        Task<Uri> GeneratePrepopulatedQuoteJourneyUri(string quoteUrl, string sourceCode);

        /// <summary>
        /// A quote journey that receives a data-exchange payload (from a customer message action).
        /// </summary>
        Task<Uri> GenerateQuoteJourneyWithPayloadUri(string quoteUrl, string schemaVersion, string schemaName, string payload);

        /// <summary>
        /// The journey that reopens a saved quote; pathFormat takes the quote reference as {0}.
        /// </summary>
        Task<Uri> GenerateSavedQuoteJourneyUri(string pathFormat, string quoteReference, string campaignCode);
    }
}
