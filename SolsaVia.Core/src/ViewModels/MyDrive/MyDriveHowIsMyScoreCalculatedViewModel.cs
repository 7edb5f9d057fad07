/*
 * Shows a bundled HTML page that explains how the MyDrive score is worked out, and sends link taps
 * on to a web journey. On initialization the embedded-HTML operation is bound to this view model
 * and given the page file and an OpenUrl command. The view reads HtmlContent and passes
 * intercepted links to HandleUrl, which hands them back to that operation.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.ViewModels.Operations.Html;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.Extensions;

namespace SolsaVia.Core.ViewModels.MyDrive
{
    public class MyDriveHowIsMyScoreCalculatedViewModel : BaseSolsaViaViewModel
    {
        private const string HowIsMyScoreCalculatedSource =
            "MyDriveHowIsMyScoreCalculated.html";

        private readonly IDeviceInfo _deviceInfo;
        private readonly IEmbeddedHtmlOperation _embeddedHtmlOperation;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IWebNavigator _webNavigator;

        public MyDriveHowIsMyScoreCalculatedViewModel(IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IAnalyticsTracker analyticsTracker, IEmbeddedHtmlOperation embeddedHtmlOperation,
            IWebNavigator webNavigator, IDeviceInfo deviceInfo) : base(analyticsTracker)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _embeddedHtmlOperation = embeddedHtmlOperation;
            _webNavigator = webNavigator;
            _deviceInfo = deviceInfo;
        }

        public string Title => StringResources.ViewTitleStrings.HowIsMyScoreCalculatedTitle;

        /// <summary>
        /// Computed on every read, so the font adjustment is applied afresh to whatever HTML the
        /// operation holds at that moment, based on the device platform.
        /// </summary>
        public string HtmlContent =>
            _embeddedHtmlOperation.HtmlContent.AdjustFontsForPlatform(_deviceInfo.Platform);

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            _embeddedHtmlOperation.ContainingViewModel = this;
            // The page is named by file name only, and link taps are routed to OpenUrl through the
            // command given here.
            _embeddedHtmlOperation.Initialize(new EmbeddedHtmlOperationModel
            {
                HtmlSource = HowIsMyScoreCalculatedSource,
                OpenUrlCommand = new NonMvvmCrossAutoResettingAsyncCommand<string>(OpenUrl)
            });
        }

        public Task<bool> HandleUrl(string url)
        {
            return _embeddedHtmlOperation.HandleUrl(url);
        }

        private async Task OpenUrl(string url)
        {
            var journeyUri = await _webDeepLinkJourneyBehavior.GetUnauthenticatedWebJourneyAsync(url);
            // The link is turned into an unauthenticated journey URI. When the behavior returns
            // null nothing is opened; otherwise the absolute URI is opened inside the app through
            // the web navigator.
            if (journeyUri != null) _webNavigator.OpenUrlInternally(journeyUri.AbsoluteUri);
        }
    }
}
