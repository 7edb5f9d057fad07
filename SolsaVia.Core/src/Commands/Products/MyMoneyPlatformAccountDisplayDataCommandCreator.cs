/*
 * Supplies the commands for a MyMoney platform account card; view details, contact, renew and view
 * renew all return null. Calls go to the dedicated MyMoney call command. Web management reports a
 * tap, fills the account identifier into the MyMoney details path and opens the authenticated deep
 * link when it succeeds.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.Products;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.StringResources;
using System;
using System.Threading.Tasks;

namespace SolsaVia.Core.Commands.Products
{
    public class MyMoneyPlatformAccountDisplayDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly ICallCommandCreator _callCommandCreator;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;

        public MyMoneyPlatformAccountDisplayDataCommandCreator(
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            ICallCommandCreator callCommandCreator,
            IAnalyticsTracker analyticsTracker,
            IWebNavigator webNavigator)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _callCommandCreator = callCommandCreator;
            _analyticsTracker = analyticsTracker;
            _webNavigator = webNavigator;
        }

        public IAsyncCommand CreateViewDetailsCommand(Product product, string analyticsTag = null) => null;

        public IAsyncCommand CreateViewDetailsCommand(GroupAccount groupAccount, string analyticsTag = null) => null;

        public IAsyncCommand CreateContactUsCommand(string identifier) => null;

        public IAsyncCommand CreateRenewCommand(string identifier) => null;

        public IAsyncCommand CreateViewRenewCommand(string identifier = null) => null;

        /// <summary>
        /// Phone number and identifier are ignored, because the MyMoney call command takes no
        /// arguments.
        /// </summary>
        public IAsyncCommand CreateCallCommand(PhoneNumber phoneNumber, string identifier) =>
            _callCommandCreator.CreateCallMyMoneyAccountCommand();

        /// <summary>
        /// The identifier is captured in the lambda, and the path is only built when the command
        /// executes.
        /// </summary>
        public IAsyncCommand CreateWebManagementCommand(string identifier) =>
            new NonMvvmCrossAsyncCommand(() => PerformWebNavigation(identifier));

        private async Task PerformWebNavigation(string identifier)
        {
            // Analytics is reported before the journey is requested, so the event is recorded even
            // when the web journey does not succeed.
            _analyticsTracker.ReportUserAction(StringResources.Analytics.DisplayDataTags.MyMoneyPlatformSubAccountApiErrorTag);

            // The identifier fills the placeholder in the MyMoney details path format before the
            // path is sent for authentication.
            var path = string.Format(PensionPaths.MyMoneyDetailsPathFormat, identifier);
            var webJourneyResult = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(path);

            // A success status and a non-null Uri are both required before OpenUrlInternally is
            // called. On any other result the command ends silently, with no alert.
            if (webJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success && webJourneyResult.Uri != null)
            {
                _webNavigator.OpenUrlInternally(webJourneyResult.Uri.AbsoluteUri);
            }
        }
    }
}
