/*
 * Builds the web management command for Canary products. When it runs, it reports an analytics
 * action, obtains an authenticated web journey for the My Account Canary home path, and opens the
 * resulting page in the in-app browser. CanaryHomeDisplayDataCommandCreator is the display-data
 * facade for that product. It exposes only web management, forwarding to the Canary creator with a
 * fixed home view-details tag, and returns null for every other action.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.StringResources;
using System.Threading.Tasks;

namespace SolsaVia.Core.Commands.Products.Insurance
{
    public class CanaryDisplayDataCommandCreator :
        ICanaryDisplayDataCommandCreator
    {
        private readonly IWebDeepLinkJourneyBehavior _deepLinkJourneyBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;

        public CanaryDisplayDataCommandCreator(
            IWebDeepLinkJourneyBehavior deepLinkJourneyBehavior,
            IAnalyticsTracker analyticsTracker,
            IWebNavigator webNavigator)

        {
            _deepLinkJourneyBehavior = deepLinkJourneyBehavior;
            _analyticsTracker = analyticsTracker;
            _webNavigator = webNavigator;
        }

        public IAsyncCommand CreateWebManagementCommand(string analyticsTag)
        {
            return new NonMvvmCrossAsyncCommand(() => PerformDeepLink(analyticsTag));
        }

        private async Task PerformDeepLink(string analyticsTag)
        {
            // Analytics is reported before the journey is requested, so the action is counted even
            // when the journey fails.
            _analyticsTracker.ReportUserAction(analyticsTag, null);
            // Awaits the authenticated journey for the fixed Canary home path; the page to open
            // does not come from the command's caller.
            var webJourney = await _deepLinkJourneyBehavior
                .GetAuthenticatedWebJourney(AccountPaths.MyAccountCanaryHomePath);
            // Both a Success status and a non-null Uri are required; on any other outcome the
            // command finishes silently without opening anything.
            if (webJourney.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success && webJourney.Uri != null)
            {
                _webNavigator.OpenUrlInternally(webJourney.Uri.AbsoluteUri);
            }
        }
    }

    /// <summary>
    /// Only CreateWebManagementCommand yields a command; the view, contact, renew and call actions
    /// all return null.
    /// </summary>
    public class CanaryHomeDisplayDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly ICanaryDisplayDataCommandCreator _canaryDisplayDataCommandCreator;
        public CanaryHomeDisplayDataCommandCreator(ICanaryDisplayDataCommandCreator canaryDisplayDataCommandCreator)
        {
            _canaryDisplayDataCommandCreator = canaryDisplayDataCommandCreator;
        }

        public IAsyncCommand CreateViewDetailsCommand(Bellalin.Mobile.Models.Products.Product product, string analyticsTag = null)
        {
            return null;
        }

        public IAsyncCommand CreateViewDetailsCommand(Bellalin.Mobile.Models.Products.GroupAccount groupAccount, string analyticsTag = null)
        {
            return null;
        }

        public IAsyncCommand CreateContactUsCommand(string identifier)
        {
            return null;
        }

        public IAsyncCommand CreateRenewCommand(string identifier)
        {
            return null;
        }

        public IAsyncCommand CreateViewRenewCommand(string identifier = null)
        {
            return null;
        }

        public IAsyncCommand CreateCallCommand(Bellalin.Mobile.ViewModels.DisplayData.PhoneNumber phoneNumber, string identifier)
        {
            return null;
        }

        /// <summary>
        /// Uses CanaryHomeViewDetailsActionTag as the analytics tag that is reported when the
        /// command runs.
        /// </summary>
        public IAsyncCommand CreateWebManagementCommand(string identifier)
        {
            return _canaryDisplayDataCommandCreator.CreateWebManagementCommand(StringResources.Analytics.DisplayDataTags.CanaryHomeViewDetailsActionTag);
        }
    }

}
