/*
 * Turns offer recommendations, their user actions and their details into async commands that open
 * an in-app view or a web page, or returns null when no route applies. Each public Create method
 * validates its input, picks a route with the ShouldNavigate checks, and wraps the navigation in a
 * NonMvvmCrossAsyncCommand, so nothing happens until the command runs. On execution, an analytics
 * tag is reported first: an explicit action tag is preferred, otherwise one is looked up by
 * product type. In-app routes pass the id as RecommendationNavigationData.CreativeId. Web routes
 * resolve a prepopulated quote URI or build a URL and an unauthenticated journey, then open it
 * internally.
 */
using SolsaVia.Core.StringResources.Analytics;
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
using Bellalin.Mobile.ViewModels.DisplayData.Offers;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using SolsaVia.Core.Models;
using SolsaVia.Core.Services;

namespace SolsaVia.Core.ViewModels.Offers
{
    public class OfferCommandFactory : IOfferCommandFactory
    {
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IQuoteWebJourneyBehavior _quoteWebJourneyBehavior;
		private readonly AppConfiguration _appConfig;
		private readonly IDiagnosticsOperationService _diagnosticsOperationService;
		private readonly IWebDeepLinkJourneyBehavior _webJourneyBehavior;
		private readonly ISimpleNavigator _simpleNavigator;
        private readonly IWebNavigator _webNavigator;

		/// <summary>
		/// Fallback analytics tags for recommendations, keyed by product type; used only when the
		/// recommendation has no ActionTag of its own, and a product type missing here means no tag
		/// is reported.
		/// </summary>
		private readonly IDictionary<string, string> _recommendationAnalyticsTags = new Dictionary<string, string> {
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
			{ "MultiCar", OfferTags.MultiCarOfferActionTag }
		};

		/// <summary>
		/// Fallback tags for user actions, a smaller set than for recommendations: "Pet" has an
		/// entry in the recommendation map but not here, so ReportUserActionSelected("Pet") with no
		/// action tag reports nothing.
		/// </summary>
		private readonly IDictionary<string, string> _userActionAnalyticsTags = new Dictionary<string, string> {
			{ "Car", OfferTags.CarOfferUserActionTag },
			{ "MultiCar", OfferTags.MulticarOfferUserActionTag },
			{ "Home", OfferTags.HomeOfferUserActionTag },
			{ "Health", OfferTags.HealthOfferUserActionTag },
			{ "Life", OfferTags.LifeOfferUserActionTag },
			{ "Travel", OfferTags.TravelOfferUserActionTag },
			{ "Critical_Illness", OfferTags.CriticalIllnessOfferUserActionTag },
			{ "Free_Parent_Life", OfferTags.FreeParentLifeOfferUserActionTag },
			{ "Van", OfferTags.VanOfferUserActionTag }
		};

		public OfferCommandFactory(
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
        /// In-app navigation wins over web: a recommendation with any Details gets the buffer-view
        /// command even if it also has a Web action. Returns null when there are no details and no
        /// Web action, so callers must handle a missing command.
        /// </summary>
        public IAsyncCommand CreateCommandForRecommendation(Recommendation recommendation, bool isTailoredOffer)
        {
            Throw.IfNull(recommendation, nameof(recommendation));
            
            if (ShouldNavigateInApp(recommendation))
            {
                return GetInAppNavigationCommand(recommendation, isTailoredOffer);
            }
            if (ShouldNavigateToWeb(recommendation))
            {
                return GetWebNavigationCommand(recommendation);
            }
            return null;
        }

        /// <summary>
        /// A non-empty Uri takes priority over DetailsId, and the in-app route is limited to the
        /// "Van" product type, so a DetailsId on any other product yields null. recommendationId
        /// must be non-empty even on the web route, where it is not used.
        /// </summary>
        public IAsyncCommand CreateCommandForUserAction(UserAction userAction, Context context, string recommendationId)
        {
            Throw.IfNull(userAction, nameof(userAction));
            Throw.IfNull(context, nameof(context));
            Throw.IfNullOrEmpty(recommendationId, nameof(recommendationId));

            if (ShouldNavigateToWeb(userAction))
            {
                return GetWebNavigationCommand(userAction, context);
            }
            if (ShouldNavigateInApp(userAction) && context.ProductType == "Van")
            {
                return GetOffersVanCoverTypeNavigationCommand(recommendationId);
            }
            return null;
        }

        /// <summary>
        /// Only an EligibilityCriteria detail on a "Free_Parent_Life" product yields a command;
        /// every other combination returns null.
        /// </summary>
        public IAsyncCommand CreateCommandForDetail(Detail detail, Context context, string recommendationId)
        {
            Throw.IfNull(detail, nameof(detail));
            Throw.IfNull(context, nameof(context));
            Throw.IfNullOrEmpty(recommendationId, nameof(recommendationId));

            if (detail.Type == DetailType.EligibilityCriteria && context.ProductType == "Free_Parent_Life")
            {
                return GetEligibilityCriteriaNavigationCommand(recommendationId);
            }
            return null;
        }

        private bool ShouldNavigateInApp(Recommendation recommendation)
        {
            // The ?. together with == true turns a null Details list into false instead of an
            // exception.
            return recommendation.Details?.Any() == true;
        }

        private bool ShouldNavigateToWeb(Recommendation recommendation)
        {
            return recommendation.Actions?.Any(a => a.Type == UserActionType.Web) == true;
        }

        private bool ShouldNavigateInApp(UserAction userAction)
        {
            return userAction.DetailsId.IsNotNullOrEmpty();
        }

        private bool ShouldNavigateToWeb(UserAction userAction)
        {
            return userAction.Uri.IsNotNullOrEmpty();
        }

        private IAsyncCommand GetEligibilityCriteriaNavigationCommand(string recommendationId)
        {
            // Navigation here is synchronous, so the lambda returns a completed task to fit the
            // async command; the id travels as CreativeId, which OfferEligibilityCriteriaViewModel
            // reads to look the offer up.
            return new NonMvvmCrossAsyncCommand(() =>
            {
                NavigateToEligibilityCriteriaView(recommendationId);
                return Task.FromResult(true);
            });
        }

        private IAsyncCommand GetOffersVanCoverTypeNavigationCommand(string recommendationId)
        {
            return new NonMvvmCrossAsyncCommand(() =>
            {
                NavigateToOffersVanCoverTypeView(recommendationId);
                return Task.FromResult(true);
            });
        }

        private IAsyncCommand GetInAppNavigationCommand(Recommendation recommendation, bool isTailoredOffer)
        {
            return new NonMvvmCrossAsyncCommand(() =>
            {
                NavigateToBufferView(recommendation, isTailoredOffer);
                return Task.FromResult(true);
            });
        }

        /// <summary>
        /// The recommendation is captured by the lambda; nothing is reported or opened until the
        /// command executes.
        /// </summary>
        private IAsyncCommand GetWebNavigationCommand(Recommendation recommendation) => new NonMvvmCrossAsyncCommand(() => NavigateToWebWithRecommendation(recommendation));

        private async Task NavigateToWebWithRecommendation(Recommendation recommendation)
        {
            await NavigateToWeb(recommendation);
        }

        private IAsyncCommand GetWebNavigationCommand(UserAction userAction, Context context) => new NonMvvmCrossAsyncCommand(() => NavigateToWebWithUserAction(userAction, context));

        private async Task NavigateToWebWithUserAction(UserAction userAction, Context context)
        {
	        // Diagnostics start before analytics and navigation, so the operation is marked
	        // started even if URL resolution later yields nothing.
	        SendDiagnostics(userAction);
            await NavigateToWeb(userAction, context);
        }

        private void SendDiagnostics(UserAction userAction)
        {
	        var diagnosticsTag = userAction.DiagnosticsTag;
	        // Actions without a diagnostics tag skip this step.
	        if (diagnosticsTag.IsNotNullOrEmpty())
	        {
		        _diagnosticsOperationService.OperationStarted(diagnosticsTag, true);
	        }
        }

        private void NavigateToBufferView(Recommendation recommendation, bool isTailoredOffer)
        {
	        // Analytics are reported before navigating; the tailored flag only chooses which
	        // buffer view model receives the same CreativeId parameter.
	        ReportRecommendationSelected(recommendation);
	        var parameters = new RecommendationNavigationData {CreativeId = recommendation.CreativeId}.EncodeIntoDictionary();
	        if (isTailoredOffer)
		        _simpleNavigator.NavigateTo<TailoredOffers.TailoredOfferBufferViewModel>(parameters);
	        else
		        _simpleNavigator.NavigateTo<OfferBufferViewModel>(parameters);
        }

        private void NavigateToEligibilityCriteriaView(string recommendationId)
        {
            _simpleNavigator?.NavigateTo<OfferEligibilityCriteriaViewModel>(new RecommendationNavigationData { CreativeId = recommendationId }.EncodeIntoDictionary());
        }

        private void NavigateToOffersVanCoverTypeView(string recommendationId)
        {
            // No action tag is passed, so the fixed "Van" entry of _userActionAnalyticsTags is
            // reported.
            ReportUserActionSelected("Van");
            _simpleNavigator?.NavigateTo<OffersVanCoverTypeViewModel>(new RecommendationNavigationData { CreativeId = recommendationId }.EncodeIntoDictionary());
        }

        private async Task NavigateToWeb(Recommendation recommendation)
        {
            ReportRecommendationSelected(recommendation);
            // First would throw if no Web action existed; this is reached only after
            // ShouldNavigateToWeb found one, and it takes the first when there are several.
            var path = recommendation.Actions.First(a => a.Type == UserActionType.Web).Uri;
            await BuildAndOpenUrl(path);
        }

        private async Task NavigateToWeb(UserAction userAction, Context context)
        {
            ReportUserActionSelected(context.ProductType, userAction.ActionTag);

            // Deep links bypass BuildAndOpenUrl: the URI and source code become a prepopulated
            // quote journey that is opened directly, without the unauthenticated-journey step.
            if (userAction.IsDeepLink)
            {
                var prepopulatedQuoteUri = await _quoteWebJourneyBehavior.GeneratePrepopulatedQuoteJourneyUri(userAction.Uri, userAction.SourceCode);
                _webNavigator.OpenUrlInternally(prepopulatedQuoteUri.AbsoluteUri);
            }
            else
            {
                await BuildAndOpenUrl(userAction.Uri);
            }
        }

        private void ReportRecommendationSelected(Recommendation recommendation)
        {
            // An explicit ActionTag overrides the product-type lookup; with neither, nothing is
            // reported. Example: an empty ActionTag and ProductType "Car" reports
            // OfferTags.CarOfferActionTag.
            if (recommendation.ActionTag.IsNotNullOrEmpty())
            {
                _analyticsTracker.ReportUserAction(recommendation.ActionTag);
            }
            else if (_recommendationAnalyticsTags.TryGetValue(recommendation.Context.ProductType, out var analyticsTag))
            {
                _analyticsTracker.ReportUserAction(analyticsTag);
            }
        }

        private void ReportUserActionSelected(string type, string actionTag = null)
        {
            // Same precedence as for recommendations, but the fallback uses
            // _userActionAnalyticsTags keyed by the given type.
            if (actionTag.IsNotNullOrEmpty())
            {
                _analyticsTracker.ReportUserAction(actionTag);
            }
            else if (_userActionAnalyticsTags.TryGetValue(type, out var analyticsTag))
            {
                _analyticsTracker.ReportUserAction(analyticsTag);
            }
        }

        private async Task BuildAndOpenUrl(string path)
        {
            var url = path.StartsWith(Uri.UriSchemeHttps, StringComparison.InvariantCulture) 
			    ? path 
			    : new UrlBuilder().WithPath(path).Build(_appConfig.BellalinBaseUrl).AbsoluteUri;

            var journeyUri = await _webJourneyBehavior.GetUnauthenticatedWebJourneyAsync(url);
            // A null journey URI means nothing is opened and no error is raised here.
            if(journeyUri != null)
                _webNavigator.OpenUrlInternally(journeyUri.AbsoluteUri);
        }
    }
}
