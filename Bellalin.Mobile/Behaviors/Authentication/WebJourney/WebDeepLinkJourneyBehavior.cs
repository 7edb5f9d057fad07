using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Services.Http;
using Newtonsoft.Json.Linq;

namespace Bellalin.Mobile.Behaviors.Authentication.WebJourney
{
    /// <summary>
    /// Signed-in journeys come from the insurer's API (POST api/web-journeys with the page's path
    /// on the site): the answer's URL carries a one-time sign-on token, so the web view opens the
    /// page already signed in. Anonymous pages need no hand-over: their own URL is the journey.
    /// </summary>
    public class WebDeepLinkJourneyBehavior : IWebDeepLinkJourneyBehavior
    {
        private const string WebJourneysPath = "api/web-journeys";
        private const string SitePathPrefix = "web/";

        private readonly IHttpServiceClient _http;
        private readonly ServerConfiguration _serverConfiguration;

        public WebDeepLinkJourneyBehavior(IHttpServiceClient http, ServerConfiguration serverConfiguration)
        {
            _http = http;
            _serverConfiguration = serverConfiguration;
        }

        public async Task<WebDeepLinkJourneyResult> GetAuthenticatedWebJourney(string relativePath)
        {
            if (string.IsNullOrWhiteSpace(relativePath))
            {
                return new WebDeepLinkJourneyResult(WebDeepLinkJourneyStatus.Failed);
            }

            var answer = await _http.PostAsync<JObject>(WebJourneysPath, new { Path = relativePath.TrimStart('/') }).ConfigureAwait(false);
            string url = answer.ResultData?.Value<string>("Url");
            if (answer.Error != null || !Uri.TryCreate(url, UriKind.Absolute, out Uri journeyUri))
            {
                Logger.Log("No signed-in web journey for " + relativePath + ": " + (answer.Error?.GetType().Name ?? "no URL"), nameof(WebDeepLinkJourneyBehavior));
                return new WebDeepLinkJourneyResult(WebDeepLinkJourneyStatus.Failed);
            }

            return new WebDeepLinkJourneyResult(WebDeepLinkJourneyStatus.Success, journeyUri);
        }

        public Task<WebDeepLinkJourneyResult> GetAuthenticatedWebJourneyWithUri(Uri uri)
        {
            string relativePath = SitePath(uri);
            if (relativePath == null)
            {
                return Task.FromResult(new WebDeepLinkJourneyResult(WebDeepLinkJourneyStatus.Failed));
            }

            return GetAuthenticatedWebJourney(relativePath);
        }

        /// <summary>
        /// An absolute URL is its own journey; a relative path is a page of the insurer's site.
        /// </summary>
        public Task<Uri> GetUnauthenticatedWebJourneyAsync(string url)
        {
            if (Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
            {
                return Task.FromResult(uri);
            }

            return Task.FromResult(!string.IsNullOrWhiteSpace(url) && Uri.TryCreate(_serverConfiguration?.BaseUrl, UriKind.Absolute, out Uri serverUri)
                ? new Uri(serverUri, SitePathPrefix + url.TrimStart('/'))
                : null);
        }

        /// <summary>
        /// The path (and query) of a page of the insurer's site, relative to the site's root (the
        /// server's "web/" folder); null for a page elsewhere.
        /// </summary>
        private string SitePath(Uri uri)
        {
            if (uri == null || !uri.IsAbsoluteUri)
            {
                return uri?.OriginalString;
            }

            if (!Uri.TryCreate(_serverConfiguration?.BaseUrl, UriKind.Absolute, out Uri serverUri)
                || !string.Equals(serverUri.Authority, uri.Authority, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            string path = uri.PathAndQuery.TrimStart('/');
            string basePath = serverUri.AbsolutePath.TrimStart('/');
            if (basePath.Length > 0 && path.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                path = path.Substring(basePath.Length);
            }

            if (path.StartsWith(SitePathPrefix, StringComparison.OrdinalIgnoreCase))
            {
                path = path.Substring(SitePathPrefix.Length);
            }

            return path.Length == 0 ? null : path;
        }
    }
}
