/*
 * Shared base for screens that show a bundled terms HTML file. On initialization it reports the
 * subclass page tag and starts the embedded HTML operation with the subclass file name and two
 * commands. One command opens tapped links, and the other alerts when email cannot be sent.
 * HandleUrl routes some document links to in-app screens and passes the rest to the HTML
 * operation. OpenUrl records an analytics action for known links before resolving a web journey
 * and opening it internally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Html;
using Bellalin.Mobile.Components.Environment;
using SolsaVia.Core.Extensions;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Privacy;
using Analytics = SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Terms
{
    public abstract class BaseTermsOfUseViewModel : BaseSolsaViaViewModel
    {
        #region consts
        /// <summary>
        /// These three names are the link targets that HandleUrl turns into in-app navigation.
        /// </summary>
        private const string PrivacyNotice = "privacynotice";
        private const string MyDrivePrivacyNotice = "MyDrivePrivacyNotice.html";
        private const string TermsOfUse = "TermsOfUse.html";

        private const string PrivacyPolicyLink = "https://www.insurer.example/legal/privacy-policy.html";
        private const string CookiePolicyLink = "https://www.insurer.example/legal/cookie-policy.html";
        private const string WebsiteLink = "https://www.insurer.example";
        private const string CorporateWebsiteLink = "https://www.insurer-group.example";
        private const string BellalinMotorPrivacyPolicyLink = "https://www.insurer.example/services/about-our-business/products-and-services/privacy-policy/motor-privacy-policy/";
        #endregion

        /// <summary>
        /// Maps each known external link to its tap analytics action. SendAnalyticsForUrl searches
        /// it case-insensitively and uses the first match.
        /// </summary>
        private readonly IList<KeyValuePair<string, string>> _analyticsLookup = new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>(PrivacyPolicyLink, StringResources.Analytics.TermsTags.TermsPrivacyPolicyTappedActionTag),
            new KeyValuePair<string, string>(CookiePolicyLink, StringResources.Analytics.TermsTags.TermsCookiePolicyTappedActionTag),
            new KeyValuePair<string, string>(WebsiteLink, StringResources.Analytics.TermsTags.TermsWebsiteTappedActionTag),
            new KeyValuePair<string, string>(CorporateWebsiteLink, StringResources.Analytics.TermsTags.TermsCorporateWebsiteTappedActionTag),
            new KeyValuePair<string, string>(BellalinMotorPrivacyPolicyLink, StringResources.Analytics.TermsTags.TermsMotorPrivacyPolicyTappedActionTag)
        };
        
        private readonly IDeviceInfo _deviceInfo;
        private readonly IEmbeddedHtmlOperation _embeddedHtmlOperation;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IWebNavigator _webNavigator;        

        /// <summary>
        /// Reported as app state each time the view initializes.
        /// </summary>
        public abstract string AnalyticsPageTag { get; }

        /// <summary>
        /// Used as the HTML source passed to the embedded HTML operation.
        /// </summary>
        public abstract string TermsOfUseFilename { get; }

        protected BaseTermsOfUseViewModel(IAnalyticsTracker analyticsTracker, IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior, IEmbeddedHtmlOperation embeddedHtmlOperation, IWebNavigator webNavigator, IDeviceInfo deviceInfo) : base(analyticsTracker)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _embeddedHtmlOperation = embeddedHtmlOperation;
            _webNavigator = webNavigator;
            _deviceInfo = deviceInfo;
        }

        public virtual string Title => ViewTitleStrings.TermsOfUseTitle;

        /// <summary>
        /// This is recomputed on every read from the operation's current content, with fonts
        /// adjusted for the device platform.
        /// </summary>
        public string HtmlContent => _embeddedHtmlOperation.HtmlContent.AdjustFontsForPlatform(_deviceInfo.Platform);

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(AnalyticsPageTag);
            // The containing view model is set before Initialize is called. The returned task is
            // not awaited, so loading continues after this method returns.
            _embeddedHtmlOperation.ContainingViewModel = this;
            _embeddedHtmlOperation.Initialize(new EmbeddedHtmlOperationModel
            {
                HtmlSource = TermsOfUseFilename,
                OpenUrlCommand = new NonMvvmCrossAutoResettingAsyncCommand<string>(OpenUrl),
                CannotSendEmailCommand = new NonMvvmCrossAsyncCommand(HandleCannotSendEmail)
            }).ConfigureAwait(false);
        }


        /// <summary>
        /// Checks run in this order and the first match wins. The privacy notice name is matched
        /// against a lowercased URL, so a link ending in "PrivacyNotice" still matches it. The two
        /// file names are matched against the URL as given. Any other URL goes to the HTML
        /// operation, whose result is returned.
        /// </summary>
        public async Task<bool> HandleUrl(string url)
        {
            bool urlHandled;
            if (url.ToLower().CheckForMatchingWholeWord(PrivacyNotice))
            {
                urlHandled = true;
                SimpleNavigator.NavigateTo<PrivacyNoticeViewModel>();
            }
            else if (url.CheckForMatchingWholeWord(MyDrivePrivacyNotice))
            {
                urlHandled = true;
                SimpleNavigator.NavigateTo<MyDrivePrivacyNoticeViewModel>();
            }
            else if (url.CheckForMatchingWholeWord(TermsOfUse))
            {
                urlHandled = true;
                SimpleNavigator.NavigateTo<TermsOfUseViewModel>();
            }
            else
            {
                urlHandled = await _embeddedHtmlOperation.HandleUrl(url);
            }

            return urlHandled;
        }

        /// <summary>
        /// The analytics action is sent before the journey is resolved, so a tap is recorded even
        /// if no journey comes back. A null journey URI opens nothing.
        /// </summary>
        private async Task OpenUrl(string url)
        {
            SendAnalyticsForUrl(url);
            Uri journeyUri = await _webDeepLinkJourneyBehavior.GetUnauthenticatedWebJourneyAsync(url);

            if (journeyUri != null)
            {
                _webNavigator.OpenUrlInternally(journeyUri.AbsoluteUri);
            }
        }

        private Task HandleCannotSendEmail()
        {
            // The alert has a single OK button with no command attached, so tapping it only
            // dismisses the alert.
            SimplePopupPresenter.ShowAlert(new AlertViewModel
            {
                Message = ErrorStrings.CannotSendEmailError,
                NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, null)
            });

            return Task.CompletedTask;
        }

        private void SendAnalyticsForUrl(string url)
        {
            // When no link matches, FirstOrDefault yields a default pair whose Value is null, so
            // no action is reported. A URL that differs from a known link only in letter case
            // still matches that link.
            string analyticsEvent = _analyticsLookup.FirstOrDefault(link =>
                string.Equals(url, link.Key, StringComparison.OrdinalIgnoreCase)).Value;

            if (analyticsEvent.IsNotNullOrEmpty())
            {
                AnalyticsTracker.ReportUserAction(analyticsEvent);
            }
        }
    }
}
