/*
 * Supplies the element sections of the single-payment tab for one pension product. CreateElements
 * resolves a named operation lazily and passes it a model whose only command opens a web page for
 * the product. That command builds an absolute URL from the server base URL and the product's
 * secure policy number, then asks the web deep-link behavior for an authenticated journey. It
 * opens the result in the in-app browser only when the journey succeeds and has a URI.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.StringResources.Analytics;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.ViewModels.Pensions.Tabs;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.ViewModels.Navigation;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class SinglePaymentInAppTabViewModel
        : BaseSolsaViaElementBasedViewModel, ISinglePaymentInAppTabViewModel
    {
        /// <summary>
        /// The resolver defers creating the operation until CreateElements asks for it by name.
        /// </summary>
        private readonly ILazyResolver<IElementSectionViewModelOperation<SinglePaymentInAppOperationModel>> _resolver;
        private readonly PensionProduct _pensionProduct;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly ServerConfiguration _serverConfiguration;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;

        public SinglePaymentInAppTabViewModel(
            ILazyResolver<IElementSectionViewModelOperation<SinglePaymentInAppOperationModel>> resolver,
            PensionProduct pensionProduct,
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            ServerConfiguration serverConfiguration,
            IAnalyticsTracker analyticsTracker,
            IWebNavigator webNavigator)
            : base()
        {
            _resolver = resolver;
            _pensionProduct = pensionProduct;
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _serverConfiguration = serverConfiguration;
            _analyticsTracker = analyticsTracker;
            _webNavigator = webNavigator;
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            var operationModel = new SinglePaymentInAppOperationModel
            {
                YourPensionAndRetirementCommand = new NonMvvmCrossAsyncCommand(YourPensionAndRetirement)
            };

            // The string key selects the registration to resolve, so it has to match the name the
            // operation is registered under.
            return _resolver.Resolve("SinglePaymentInAppOperation")
                            .CreateElementSections(operationModel);
        }

        private async Task YourPensionAndRetirement()
        {
            _analyticsTracker.ReportUserAction(SinglePaymentInAppTags.OverviewYourPensionAndRetirementTappedActionTag);
            // The path format receives SecurePolicyNumber and is joined to BaseUrl. The variable
            // holds the full AbsoluteUri string of the result.
            string relativeUrl = UriConcatenator.CreateUri(_serverConfiguration.BaseUrl, String.Format(PensionPaths.HelpFindAFinancialAdvisorPathFormat, _pensionProduct.SecurePolicyNumber)).AbsoluteUri;

            var webJourney = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(relativeUrl);
            // If the status is anything other than Success, or the URI is null, the method simply
            // ends and the user gets no feedback.
            if (webJourney.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success && webJourney.Uri != null)
            {
                // The page opens internally, not in an external browser.
                _webNavigator.OpenUrlInternally(webJourney.Uri.AbsoluteUri);
            }
        }
    }
}
