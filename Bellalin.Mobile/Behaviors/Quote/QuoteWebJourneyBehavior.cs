using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;

namespace Bellalin.Mobile.Behaviors.Quote
{
    /// <summary>
    /// The insurer's quote journeys open signed in (a web journey of IWebDeepLinkJourneyBehavior),
    /// so the site pre-fills them with what it knows of the customer; the source code, the
    /// data-exchange payload or the campaign code travel in the query. Null when no signed-in
    /// journey could be made.
    /// </summary>
    public class QuoteWebJourneyBehavior : IQuoteWebJourneyBehavior
    {
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;

        public QuoteWebJourneyBehavior(IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
        }

        public Task<Uri> GeneratePrepopulatedQuoteJourneyUri(string quoteUrl, string sourceCode) =>
            Journey(WithQuery(quoteUrl, "sourceCode", sourceCode));

        public Task<Uri> GenerateQuoteJourneyWithPayloadUri(string quoteUrl, string schemaVersion, string schemaName, string payload) =>
            Journey(WithQuery(WithQuery(WithQuery(quoteUrl, "schemaName", schemaName), "schemaVersion", schemaVersion), "payload", payload));

        public async Task<Uri> GenerateSavedQuoteJourneyUri(string pathFormat, string quoteReference, string campaignCode)
        {
            var path = string.Format(pathFormat, Uri.EscapeDataString(quoteReference ?? string.Empty));
            if (!string.IsNullOrEmpty(campaignCode))
            {
                path += (path.Contains("?") ? "&" : "?") + campaignCode;
            }

            var result = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(path);
            return result.Uri;
        }

        private async Task<Uri> Journey(string url)
        {
            if (!Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out var uri))
            {
                return null;
            }

            var result = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourneyWithUri(uri);
            return result.Uri;
        }

        private static string WithQuery(string url, string key, string value) =>
            string.IsNullOrEmpty(url) || string.IsNullOrEmpty(value)
                ? url
                : url + (url.Contains("?") ? "&" : "?") + key + "=" + Uri.EscapeDataString(value);
    }
}
