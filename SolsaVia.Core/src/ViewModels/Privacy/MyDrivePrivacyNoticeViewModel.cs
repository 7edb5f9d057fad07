/*
 * Shows the MyDrive privacy notice from an embedded HTML file by reusing the general privacy
 * notice screen and overriding its title, page tag and content. The content is adjusted for the
 * device platform's fonts each time it is read. Links in the page go through HandleUrl: the
 * terms-of-use file opens its own screen, and any other link goes to the embedded HTML operation.
 * The open-URL command given to that operation resolves an unauthenticated web journey before
 * opening the link inside the app.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Html;
using SolsaVia.Core.Extensions;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Terms;

namespace SolsaVia.Core.ViewModels.Privacy
{
    public class MyDrivePrivacyNoticeViewModel : PrivacyNoticeViewModel
    {
        private const string PrivacyPolicySource = "MyDrivePrivacyNotice.html";
        private const string TermsOfUseSource = "MyDriveTermsOfUse.html";

        private readonly IDeviceInfo _deviceInfo;
        private readonly IEmbeddedHtmlOperation _embeddedHtmlOperation;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IWebNavigator _webNavigator;

        public MyDrivePrivacyNoticeViewModel(
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IAnalyticsTracker analyticsTracker,
            IEmbeddedHtmlOperation embeddedHtmlOperation,
            IWebNavigator webNavigator,
            IDeviceInfo deviceInfo)
            : base(webDeepLinkJourneyBehavior, analyticsTracker, embeddedHtmlOperation, webNavigator)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _embeddedHtmlOperation = embeddedHtmlOperation;
            _webNavigator = webNavigator;
            _deviceInfo = deviceInfo;
        }

        public override string Title => ViewTitleStrings.BellalinMyDrivePrivacyNoticeTitle;
        /// <summary>
        /// The base ViewIsInitializing reports this overridden tag as the app state, so no separate
        /// report is needed here.
        /// </summary>
        public override string PageTag => DpaUnlockTags.MyDrivePrivacyNoticePageTag;

        public override string HtmlContent => _embeddedHtmlOperation.HtmlContent.AdjustFontsForPlatform(_deviceInfo.Platform);

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            // base.ViewIsInitializing has already initialized this same operation instance with
            // the general notice. This call supplies the MyDrive source and an OpenUrl bound to
            // this class. Its task is not awaited, so the method can return before loading
            // finishes.
            _embeddedHtmlOperation.ContainingViewModel = this;
            _embeddedHtmlOperation.Initialize(new EmbeddedHtmlOperationModel
            {
                HtmlSource = PrivacyPolicySource,
                OpenUrlCommand = new NonMvvmCrossAutoResettingAsyncCommand<string>(url => OpenUrl(url))
            }).ConfigureAwait(false);
        }
       
        public override async Task<bool> HandleUrl(string url)
        {
            bool urlHandled;
            // The terms-of-use link is answered here and reported as handled, so the operation
            // never receives it.
            if (url.CheckForMatchingWholeWord(TermsOfUseSource))
            {
                urlHandled = true;
                SimpleNavigator.NavigateTo<MyDriveTermsOfUseViewModel>();
            }
            else
            {
                urlHandled = await _embeddedHtmlOperation.HandleUrl(url);
            }

            return urlHandled;
        }
        
        private async Task OpenUrl(string url)
        {
            var journeyUri = await _webDeepLinkJourneyBehavior.GetUnauthenticatedWebJourneyAsync(url);
            // When no journey URI comes back, nothing is opened and no message is shown.
            if (journeyUri != null)
            {
                _webNavigator.OpenUrlInternally(journeyUri.AbsoluteUri);
            }
        }
    }
}
