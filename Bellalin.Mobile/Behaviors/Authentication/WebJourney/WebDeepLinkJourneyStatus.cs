namespace Bellalin.Mobile.Behaviors.Authentication.WebJourney
{
    /// <summary>
    /// Outcome of asking for a web journey URL. Callers name the success case in several ways;
    /// all of those names are aliases of Success: the URL in WebDeepLinkJourneyResult.Uri is ready
    /// to open.
    /// </summary>
    public enum WebDeepLinkJourneyStatus
    {
        Success = 0,
        Failed = 1,

        Authenticated = Success,
        AuthenticatedWebJourney = Success,
        FullyAuthenticated = Success,
        Digital = Success,
        OpenJourneyUrl = Success,
        OpenWebDeepLinkUrl = Success,
        WebDeepLinkJourneySuccessOpenTheWeb = Success,
        WebJourneyKnownAndAuthenticationNotRequired = Success
    }
}
