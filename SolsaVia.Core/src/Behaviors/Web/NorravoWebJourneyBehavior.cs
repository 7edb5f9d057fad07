/*
 * Builds authenticated web URIs for two fixed portal pages by passing each page's relative path to
 * the deep-link journey behavior. Whenever the journey status is anything but Success it returns
 * null instead of a URI, so callers must handle a null result.
 */
using System.Threading.Tasks;
using System;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Models;

namespace SolsaVia.Core.Behaviors.Web
{
    public class NorravoWebJourneyBehavior : INorravoWebJourneyBehavior
    {
        private readonly IWebDeepLinkJourneyBehavior _deepLinkJourneyBehavior;

        public NorravoWebJourneyBehavior(IWebDeepLinkJourneyBehavior deepLinkJourneyBehavior)
        {
            _deepLinkJourneyBehavior = deepLinkJourneyBehavior;
        }

        public async Task<Uri> GenerateNorravoDashboardJourney()
        {
            return await GenerateJourneyUri(StringResources.PortalDeepLinkPaths.NorravoDashboardPath);
        }

        public async Task<Uri> GenerateNorravoMessagesJourney()
        {
            return await GenerateJourneyUri(StringResources.PortalDeepLinkPaths.NorravoMessagesPath);
        }

        private async Task<Uri> GenerateJourneyUri(string path)
        {
            WebDeepLinkJourneyResult webDeepLinkJourneyResult = await _deepLinkJourneyBehavior.GetAuthenticatedWebJourney(path);

            // Only the Uri of a successful result is used; any other status becomes null, so the
            // failure reason is not passed on.
            return webDeepLinkJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success ? webDeepLinkJourneyResult.Uri : null;
        }
    }
}
