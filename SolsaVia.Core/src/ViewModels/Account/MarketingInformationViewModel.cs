/*
 * Shows a single block of marketing-information text with one link to the privacy policy. The
 * constructor reports the page view. Tapping the link reports the action and builds the
 * privacy-policy URL from the configured base URL. It then asks the web journey behaviour for an
 * unauthenticated journey URI and opens that URI in the app's internal browser.
 */
#region

using System.Threading.Tasks;
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Configuration.Secure;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Behaviors.Authentication;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;

#endregion

namespace SolsaVia.Core.ViewModels.Account
{
    public class MarketingInformationViewModel : AdditionalDetailListViewModel
    {
        public override string Title => AccountStrings.MarketingInformationTitle;

        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;

        private readonly IWebDeepLinkJourneyBehavior _webJourneyBehavior;
        private readonly AppConfiguration _appConfig;

        /// <summary>
        /// Each read builds a new list and a new command, so the link always invokes
        /// PrivacyPolicyTapped on this instance.
        /// </summary>
        public override IList<TitleDetailViewModel> TitleDetailsList => new List<TitleDetailViewModel>
        {
            new TitleDetailViewModel
            {
                Detail = AccountStrings.MarketingInformationDetails,
                LinksWithActions = new List<KeyValuePair<string, IAsyncCommand>>
                {
                    new KeyValuePair<string, IAsyncCommand>(
                        AccountStrings.MarketingInformationLinkText,
                        new NonMvvmCrossAsyncCommand(PrivacyPolicyTapped))
                }
            }
        };

        public MarketingInformationViewModel(IAnalyticsTracker analyticsTracker, IWebDeepLinkJourneyBehavior webJourneyBehavior,
            AppConfiguration appConfig, IWebNavigator webNavigator)
        {
            _analyticsTracker = analyticsTracker;
            _webJourneyBehavior = webJourneyBehavior;
            _appConfig = appConfig;
            _webNavigator = webNavigator;

            // The page-view event is reported once per construction, not per appearance.
            _analyticsTracker.ReportAppState(AccountTags.MarketingInformationPageTag);
        }

        public async Task PrivacyPolicyTapped()
        {
            _analyticsTracker.ReportUserAction(AccountTags.MarketingInformationPrivacyPolicyTapped);

            // The privacy-policy path is appended to the configured base URL; the absolute form of
            // the result is what the journey behaviour receives.
            var url = new UrlBuilder()
                .WithPath(SupportPaths.PrivacyPolicyPath)
                .Build(_appConfig.BellalinBaseUrl);

            // The journey URI is requested without authentication, so the page opens without
            // signed-in context.
            var journeyUri = await _webJourneyBehavior.GetUnauthenticatedWebJourneyAsync(url.AbsoluteUri);

            // A null journey URI means nothing opens, with no message to the user.
            if (journeyUri != null)
                _webNavigator.OpenUrlInternally(journeyUri.AbsoluteUri);
        }
    }
}
