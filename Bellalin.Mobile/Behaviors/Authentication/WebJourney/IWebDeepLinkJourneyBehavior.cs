using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Behaviors.Authentication.WebJourney
{
    /// <summary>
    /// Turns a web page of the insurer's site into a URL the app can open in its web view: a
    /// signed-in journey (the session is handed over) or an anonymous one.
    /// </summary>
    public interface IWebDeepLinkJourneyBehavior
    {
        /// <summary>
        /// A signed-in journey to a path relative to the site's base URL.
        /// </summary>
        Task<WebDeepLinkJourneyResult> GetAuthenticatedWebJourney(string relativePath);

        /// <summary>
        /// A signed-in journey to an absolute URL of the site.
        /// </summary>
        Task<WebDeepLinkJourneyResult> GetAuthenticatedWebJourneyWithUri(Uri uri);

        /// <summary>
        /// An anonymous journey to the URL; null when none can be made.
        /// </summary>
        Task<Uri> GetUnauthenticatedWebJourneyAsync(string url);
    }
}
