/*
 * Creates the asynchronous commands that run when a new-business offer, its detail or one of its
 * user actions is tapped. Each command either navigates inside the app or opens a web journey.
 * Public methods check their inputs and return a command or null. Each command wraps a private
 * method that reports an analytics tag first and then navigates through the simple navigator or
 * the web navigator. Web paths not starting with the https scheme are resolved against the
 * configured base URL and passed through the unauthenticated web-journey behavior. Deep-link
 * actions go through the quote web-journey behavior instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Behaviors.Quote;
using Bellalin.Mobile.Models.Recommendations;
using Bellalin.Mobile.ViewModels.DisplayData.Offers.NewBusiness;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using SolsaVia.Core.Models;
using SolsaVia.Core.Services;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Offers;

namespace SolsaVia.Core.ViewModels.Explore
{
    public class NewBusinessOfferCommandCreator : INewBusinessOfferCommandCreator
    {
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IQuoteWebJourneyBehavior _quoteWebJourneyBehavior;
        private readonly AppConfiguration _appConfig;
        private readonly IDiagnosticsOperationService _diagnosticsOperationService;
        private readonly IWebDeepLinkJourneyBehavior _webJourneyBehavior;
        private readonly ISimpleNavigator _simpleNavigator;
        private readonly IWebNavigator _webNavigator;

        /// <summary>
        /// Keys are Context.ProductType values. Each value is inserted into the page-tag format
        /// string when a recommendation has no explicit ActionTag. Product types not listed report
        /// no analytics.
        /// </summary>
        private readonly IDictionary<string, string> _newBusinessAnalyticsTags = new Dictionary<string, string>
        {
            { "Health", OfferTags.HealthOfferActionTag },
            { "Pension", OfferTags.PensionOfferActionTag },
            { "Stocks_Shares_Isa", OfferTags.StocksSharesIsaOfferActionTag },
            { "Investment_Account", OfferTags.InvestmentAccountOfferActionTag },
            { "Equity_Release", OfferTags.EquityReleaseOfferActionTag },
            { "Income_Drawdown", OfferTags.IncomeDrawdownOfferActionTag },
            { "Annuity", OfferTags.AnnuityOfferActionTag },
            { "Personal_Accident", OfferTags.PersonalAccidentOfferActionTag },
            { "Income_Protection", OfferTags.IncomeProtectionOfferActionTag },
            { "Cancer_Essentials", OfferTags.CancerEssentialsOfferActionTag },
            { "Physio_Essentials", OfferTags.PhysioEssentialsOfferActionTag },
            { "Breakdown", OfferTags.BreakdownOfferActionTag },
            { "Pet", OfferTags.PetOfferActionTag },
            { "Response", OfferTags.ResponseHomeRepairOfferActionTag },
            { "Life", OfferTags.LifeOfferActionTag },
            { "Travel", OfferTags.TravelOfferActionTag },
            { "Critical_Illness", OfferTags.CriticalIllnessOfferActionTag },
            { "Free_Parent_Life", OfferTags.FreeParentLifeOfferActionTag },
            { "Van", OfferTags.VanOfferActionTag },
            { "Norravo", OfferTags.NorravoOfferActionTag },
            { "Home", OfferTags.HomeOfferActionTag },
            { "Car", OfferTags.CarOfferActionTag },
            { "MultiCar", OfferTags.MultiCarOfferActionTag },
        };

        /// <summary>
        /// Tags for user actions, covering fewer product types; each value is reported as it is,
        /// without page-tag formatting.
        /// </summary>
        private readonly IDictionary<string, string> _newBusinessActionAnalyticsTags = new Dictionary<string, string>
        {
            { "Health", OfferTags.HealthOfferUserActionTag },
            { "Life", OfferTags.LifeOfferUserActionTag },
            { "Travel", OfferTags.TravelOfferUserActionTag },
            { "Critical_Illness", OfferTags.CriticalIllnessOfferUserActionTag },
            { "Free_Parent_Life", OfferTags.FreeParentLifeOfferUserActionTag },
            { "Van", OfferTags.VanOfferUserActionTag },
        };

        public NewBusinessOfferCommandCreator(
            IAnalyticsTracker analyticsTracker,
            IQuoteWebJourneyBehavior quoteWebJourneyBehavior,
            AppConfiguration appConfig,
            IDiagnosticsOperationService diagnosticsOperationService,
            IWebDeepLinkJourneyBehavior webJourneyBehavior,
            ISimpleNavigator simpleNavigator,
            IWebNavigator webNavigator)
        {
            _analyticsTracker = analyticsTracker;
            _quoteWebJourneyBehavior = quoteWebJourneyBehavior;
            _appConfig = appConfig;
            _diagnosticsOperationService = diagnosticsOperationService;
            _webJourneyBehavior = webJourneyBehavior;
            _simpleNavigator = simpleNavigator;
            _webNavigator = webNavigator;
        }

        /// <summary>
        /// Only a NewBusiness detail whose product type is "Free_Parent_Life" yields a command.
        /// Every other detail returns null, so callers must handle null. Null arguments or an empty
        /// recommendationId throw first.
        /// </summary>
        public IAsyncCommand CreateNewBusinessCommandForDetail(Detail detail, Context context, string recommendationId)
        {
            Throw.IfNull(detail, nameof(detail));
            Throw.IfNull(context, nameof(context));
            Throw.IfNullOrEmpty(recommendationId, nameof(recommendationId));

            if (detail.Type != DetailType.NewBusiness)
            {
                return null;
            }

            if (context.ProductType != "Free_Parent_Life")
            {
                return null;
            }

            return GetEligibilityCriteriaNavigationCommand(recommendationId);
        }

        /// <summary>
        /// Web navigation takes priority whenever the action has a URI, even if it also has a
        /// DetailsId. In-app navigation happens only for "Van" products. Every other case returns
        /// null.
        /// </summary>
        public IAsyncCommand CreateNewBusinessCommandForUserAction(UserAction userAction, Context context, string recommendationId)
        {
            Throw.IfNull(userAction, nameof(userAction));
            Throw.IfNull(context, nameof(context));
            Throw.IfNullOrEmpty(recommendationId, nameof(recommendationId));

            IAsyncCommand command = null;

            if (ShouldNavigateToWeb(userAction))
            {
                command = GetWebNavigationCommand(userAction, context);
            }
            else if (ShouldNavigateInApp(userAction) && context.ProductType == "Van")
            {
                command = GetOffersVanCoverTypeNavigationCommand(recommendationId);
            }

            return command;
        }

        /// <summary>
        /// The order is the reverse of the user-action case. A recommendation with any Details goes
        /// to the buffer view even when it also has a web action. One with neither gives null.
        /// </summary>
        public IAsyncCommand CreateNewBusinessCommandForOffer(Recommendation recommendation, string pageTag)
        {
            Throw.IfNull(recommendation, nameof(recommendation));

            IAsyncCommand command = null;

            if (ShouldNavigateInApp(recommendation))
            {
                command = GetInAppNavigationCommand(recommendation, pageTag);
            }
            else if (ShouldNavigateToWeb(recommendation))
            {
                command = GetWebNavigationCommand(recommendation, pageTag);
            }

            return command;
        }

        /// <summary>
        /// A null Details or Actions collection counts as false rather than throwing.
        /// </summary>
        private bool ShouldNavigateInApp(Recommendation recommendation)
            => recommendation.Details?.Any() ?? false;

        private bool ShouldNavigateToWeb(Recommendation recommendation)
            => recommendation.Actions?.Any(a => a.Type == UserActionType.Web) ?? false;

        private bool ShouldNavigateInApp(UserAction userAction)
            => userAction.DetailsId.IsNotNullOrEmpty();

        private bool ShouldNavigateToWeb(UserAction userAction)
            => userAction.Uri.IsNotNullOrEmpty();

        /// <summary>
        /// Nothing runs until the command executes; the recommendation and pageTag are captured by
        /// the lambda.
        /// </summary>
        private IAsyncCommand GetWebNavigationCommand(Recommendation recommendation, string pageTag) =>
            new NonMvvmCrossAsyncCommand(() => NavigateToWebWithRecommendation(recommendation, pageTag));

        private async Task NavigateToWebWithRecommendation(Recommendation recommendation, string pageTag)
        {
            await NavigateToWeb(recommendation, pageTag);
        }

        private IAsyncCommand GetWebNavigationCommand(UserAction userAction, Context context) =>
            new NonMvvmCrossAsyncCommand(() => NavigateToWebWithUserAction(userAction, context));

        /// <summary>
        /// The diagnostics operation is started before the web journey is resolved, so it is
        /// recorded even if URI generation later fails.
        /// </summary>
        private async Task NavigateToWebWithUserAction(UserAction userAction, Context context)
        {
            SendDiagnosticsTag(userAction);
            await NavigateToWeb(userAction, context);
        }

        /// <summary>
        /// Navigation here is synchronous, so the lambda returns an already-completed task.
        /// </summary>
        private IAsyncCommand GetInAppNavigationCommand(Recommendation recommendation, string pageTag) =>
            new NonMvvmCrossAsyncCommand(() =>
            {
                NavigateToBufferView(recommendation, pageTag);
                return Task.CompletedTask;
            });

        private IAsyncCommand GetOffersVanCoverTypeNavigationCommand(string recommendationId) =>
            new NonMvvmCrossAsyncCommand(() =>
            {
                NavigateToOffersVanCoverTypeView(recommendationId);
                return Task.CompletedTask;
            });

        private async Task NavigateToWeb(Recommendation recommendation, string pageTag)
        {
            ReportNewBusinessOfferSelectedTag(recommendation, pageTag);
            // This path is reached only after ShouldNavigateToWeb found a Web action, so First has
            // a match to return.
            var path = recommendation.Actions.First(a => a.Type == UserActionType.Web).Uri;
            await BuildAndOpenUrl(path);
        }
        
        /// <summary>
        /// Deep links are resolved with the action's source code and opened directly, skipping the
        /// base-URL and unauthenticated-journey steps of BuildAndOpenUrl.
        /// </summary>
        private async Task NavigateToWeb(UserAction userAction, Context context)
        {
            ReportNewBusinessUserActionSelectedTag(context.ProductType, userAction.ActionTag);

            if (userAction.IsDeepLink)
            {
                var uri = await _quoteWebJourneyBehavior.GeneratePrepopulatedQuoteJourneyUri(userAction.Uri, userAction.SourceCode);
                _webNavigator.OpenUrlInternally(uri.AbsoluteUri);
            }
            else
            {
                await BuildAndOpenUrl(userAction.Uri);
            }
        }

        private void NavigateToBufferView(Recommendation recommendation, string pageTag)
        {
            ReportNewBusinessOfferSelectedTag(recommendation, pageTag);
            // The recommendation's CreativeId is encoded as navigation parameters for the buffer
            // view model.
            _simpleNavigator.NavigateTo<OfferBufferViewModel>(new RecommendationNavigationData { CreativeId = recommendation.CreativeId }.EncodeIntoDictionary());
        }

        private IAsyncCommand GetEligibilityCriteriaNavigationCommand(string recommendationId) =>
            new NonMvvmCrossAsyncCommand(() =>
            {
                NavigateToEligibilityCriteriaView(recommendationId);
                // Task.FromResult(true) yields a completed Task<bool>, which satisfies the
                // Task-returning delegate.
                return Task.FromResult(true);
            });

        /// <summary>
        /// The recommendation id travels in the CreativeId field of the navigation data.
        /// </summary>
        private void NavigateToEligibilityCriteriaView(string recommendationId)
            => _simpleNavigator.NavigateTo<OfferEligibilityCriteriaViewModel>(
                new RecommendationNavigationData { CreativeId = recommendationId }.EncodeIntoDictionary());

        private void NavigateToOffersVanCoverTypeView(string recommendationId)
        {
            // No action tag is passed, so this always reports the "Van" entry from the user-action
            // tag dictionary.
            ReportNewBusinessUserActionSelectedTag("Van");
            _simpleNavigator.NavigateTo<OffersVanCoverTypeViewModel>(
                new RecommendationNavigationData { CreativeId = recommendationId }.EncodeIntoDictionary());
        }

        /// <summary>
        /// An explicit ActionTag is reported unchanged. Otherwise the product type's tag fills the
        /// format placeholder in pageTag: a page tag like "Explore_{0}" gives "Explore_" followed
        /// by the tag. pageTag must be a non-null format string whenever the lookup succeeds,
        /// because string.Format rejects a null format.
        /// </summary>
        private void ReportNewBusinessOfferSelectedTag(Recommendation recommendation, string pageTag = null)
        {
            if (recommendation.ActionTag.IsNotNullOrEmpty())
            {
                _analyticsTracker.ReportUserAction(recommendation.ActionTag);
            }
            else if (_newBusinessAnalyticsTags.TryGetValue(recommendation.Context.ProductType, out var actionTag))
            {
                var analyticsTag = string.Format(pageTag, actionTag);
                _analyticsTracker.ReportUserAction(analyticsTag);
            }
        }
        
        /// <summary>
        /// An explicit action tag wins. Otherwise the type's entry is reported unformatted, and
        /// unlisted types report nothing.
        /// </summary>
        private void ReportNewBusinessUserActionSelectedTag(string type, string actionTag = null)
        {
            if (actionTag.IsNotNullOrEmpty())
            {
                _analyticsTracker.ReportUserAction(actionTag);
            }
            else if (_newBusinessActionAnalyticsTags.TryGetValue(type, out var newBusinessActionAnalyticsTag))
            {
                _analyticsTracker.ReportUserAction(newBusinessActionAnalyticsTag);
            }
        }

        private async Task BuildAndOpenUrl(string path)
        {
            string url = path
                .StartsWith(Uri.UriSchemeHttps, StringComparison.InvariantCulture) ? path : new UrlBuilder()
                .WithPath(path)
                .Build(_appConfig.BellalinBaseUrl).AbsoluteUri;

            var journeyUri = await _webJourneyBehavior.GetUnauthenticatedWebJourneyAsync(url);

            // If the journey behavior returns null, nothing opens and the command completes
            // without raising an error.
            if (journeyUri != null)
            {
                _webNavigator.OpenUrlInternally(journeyUri.AbsoluteUri);
            }
        }

        private void SendDiagnosticsTag(UserAction userAction)
        {
            var diagnosticsTag = userAction.DiagnosticsTag;
            // The operation is started only when the action carries a non-empty diagnostics tag.
            if (diagnosticsTag.IsNotNullOrEmpty())
            {
                _diagnosticsOperationService.OperationStarted(diagnosticsTag, true);
            }
        }
    }
}
