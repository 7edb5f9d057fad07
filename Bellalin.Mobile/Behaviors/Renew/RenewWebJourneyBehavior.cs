using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;

namespace Bellalin.Mobile.Behaviors.Renew
{
    /// <summary>
    /// The renewal journey is the site's renewal page of the policy (the path format takes the
    /// secure policy number), opened signed in, with the campaign and source codes in its query.
    /// </summary>
    public class RenewWebJourneyBehavior : IRenewWebJourneyBehavior
    {
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;

        public RenewWebJourneyBehavior(IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
        }

        public async Task<Uri> GenerateRenewJourneyUri(string renewalPath, string securePolicyNumber, string campaignCode, string sourceCode)
        {
            if (string.IsNullOrWhiteSpace(renewalPath) || string.IsNullOrWhiteSpace(securePolicyNumber))
            {
                return null;
            }

            var path = string.Format(renewalPath, Uri.EscapeDataString(securePolicyNumber))
                       + "?campaign=" + Uri.EscapeDataString(campaignCode ?? string.Empty)
                       + "&source=" + Uri.EscapeDataString(sourceCode ?? string.Empty);
            var journey = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(path).ConfigureAwait(false);
            return journey.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success ? journey.Uri : null;
        }
    }
}
