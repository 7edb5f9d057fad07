/*
 * Shows a privacy notice loaded from an embedded HTML file and opens links from it inside the app.
 * On initialization it reports the page tag as the app state. It then starts the embedded HTML
 * operation with the file name and a command that resolves each link to an unauthenticated web
 * journey. Title, PageTag, HtmlContent and HandleUrl are virtual, which lets a subclass change the
 * screen while keeping this setup.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Html;
using Bellalin.Mobile.ViewModels.Resources.Account;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Privacy
{
    public class PrivacyNoticeViewModel : BaseSolsaViaViewModel
    {
        private const string PrivacyPolicySource = "PrivacyNotice.html";
        
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IEmbeddedHtmlOperation _embeddedHtmlOperation;
        private readonly IWebNavigator _webNavigator;

        public virtual string Title => ViewTitleStrings.PrivacyNoticeTitle;
        public virtual string PageTag => DpaUnlockTags.PrivacyNoticePageTag;
        public virtual string HtmlContent => _embeddedHtmlOperation.HtmlContent;

        public PrivacyNoticeViewModel(IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IAnalyticsTracker analyticsTracker,
            IEmbeddedHtmlOperation embeddedHtmlOperation,
            IWebNavigator webNavigator)
            : base(analyticsTracker)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _embeddedHtmlOperation = embeddedHtmlOperation;
            _webNavigator = webNavigator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            
            // PageTag is virtual, so the tag reported here is a subclass's override when one
            // exists.
            AnalyticsTracker.ReportAppState(PageTag);

            _embeddedHtmlOperation.ContainingViewModel = this;
            // The task from Initialize is not awaited, so this method can return before the HTML
            // is loaded.
            _embeddedHtmlOperation.Initialize(new EmbeddedHtmlOperationModel
            {
                HtmlSource = PrivacyPolicySource,
                OpenUrlCommand = new NonMvvmCrossAutoResettingAsyncCommand<string>(url => OpenUrl(url))
            }).ConfigureAwait(false);
        }

        public virtual Task<bool> HandleUrl(string url)
        {
            return _embeddedHtmlOperation.HandleUrl(url);
        }

        private async Task OpenUrl(string url)
        {
            var journeyUri = await _webDeepLinkJourneyBehavior.GetUnauthenticatedWebJourneyAsync(url);

            // When no journey URI is produced, the link is ignored and nothing is opened.
            if (journeyUri != null)
            {
                _webNavigator.OpenUrlInternally(journeyUri.AbsoluteUri);
            }
        }
    }
}
