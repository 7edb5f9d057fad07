using System;

namespace Bellalin.Mobile.Behaviors.Authentication.WebJourney
{
    public class WebDeepLinkJourneyResult
    {
        public WebDeepLinkJourneyResult(WebDeepLinkJourneyStatus webDeepLinkJourneyStatus, Uri uri = null)
        {
            WebDeepLinkJourneyStatus = webDeepLinkJourneyStatus;
            Uri = uri;
        }

        public WebDeepLinkJourneyStatus WebDeepLinkJourneyStatus { get; }

        /// <summary>
        /// The journey URL to open; null unless the status is Success.
        /// </summary>
        public Uri Uri { get; }
    }
}
