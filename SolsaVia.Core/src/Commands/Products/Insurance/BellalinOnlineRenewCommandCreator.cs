/*
 * Builds commands that open a policy's online renewal page. All three public methods produce the
 * same command. It reports the analytics tag and shows a loading indicator while an authenticated
 * web journey is requested for the policy URL. It then either opens that URL in the in-app browser
 * or shows a failure alert. The campaign and source codes are accepted but not used.
 */
using System;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.StringResources;
using CommonStrings = Bellalin.Mobile.ViewModels.Mvx.CommonStrings;

namespace SolsaVia.Core.Commands.Products.Insurance
{
    public class BellalinOnlineRenewCommandCreator : IRenewCommandCreator
    {
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly ISimplePopupPresenter _simplePopupPresenter;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IWebNavigator _webNavigator;

        public BellalinOnlineRenewCommandCreator(
            ISimplePopupPresenter simplePopupPresenter,
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IWebNavigator webNavigator,
            IAnalyticsTracker analyticsTracker)
        {
            _simplePopupPresenter = simplePopupPresenter;
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;  
            _webNavigator = webNavigator;
            _analyticsTracker = analyticsTracker;
        }

        public IAsyncCommand CreateRenewCommand(string analyticsTag, string securePolicyNumber, string campaignCode, string sourceCode)
        {
            return CreateWebLinkCommand(analyticsTag, securePolicyNumber);
        }

        public IAsyncCommand CreateRenewCommand(string analyticsTag, string securePolicyNumber)
        {
            return CreateWebLinkCommand(analyticsTag, securePolicyNumber);
        }

        public IAsyncCommand CreateViewRenewCommand(string analyticsTag, string securePolicyNumber)
        {
            return CreateWebLinkCommand(analyticsTag, securePolicyNumber);
        }

        /// <summary>
        /// The work runs only when the command executes, not when it is created, so each execution
        /// reports analytics and requests a new journey.
        /// </summary>
        private IAsyncCommand CreateWebLinkCommand(string analyticsTag, string securePolicyNumber) => new NonMvvmCrossAsyncCommand(async () =>
        {
            _analyticsTracker.ReportUserAction(analyticsTag);
            await _simplePopupPresenter.ShowProgressAsync(CommonStrings.FirstLoadingMessage);
            // string.Format places the secure policy number into the view-details URL format
            // before the journey is requested.
            var webJourneyResult = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(string.Format(BellalinOnlineLinkPaths.ViewDetailsUrlFormat, securePolicyNumber));
            // Progress is dismissed before branching, so neither the browser nor the alert opens
            // over the loading indicator.
            await _simplePopupPresenter.DismissProgressAsync();
            // Any status other than an authenticated journey, not only an outright failure, leads
            // to the alert.
            if (webJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.AuthenticatedWebJourney)
            {
                _webNavigator.OpenUrlInternally(webJourneyResult.Uri.AbsoluteUri);
            }
            else
            {
                // The alert has an empty title and a single OK button with no command attached.
                _simplePopupPresenter.ShowAlert(new AlertViewModel
                {
                    Title = string.Empty,
                    Message = CommonStrings.LoadingFailedMessage,
                    NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, null),
                });
            }
        });
    }
}
