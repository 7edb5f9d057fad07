/*
 * Builds the "more from your pension" detail page and opens an authenticated web page for the
 * selected pension. CreateElements fetches the customer and picks the product matching
 * PolicyNumber as a pension. It passes that product and a tap command to a lazily resolved section
 * operation, which builds the page sections. On a tap, the view model reports analytics, fetches
 * the product again and formats a relative path from its secure policy number. It then asks the
 * deep-link behaviour for an authenticated web journey. Only a successful journey that has a URI
 * is opened in the in-app browser.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using JetBrains.Annotations;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class MoreFromYourPensionViewModel : BasePensionDetailViewModel
    {
        /// <summary>
        /// Looked up by operation name in CreateElements rather than injected as a ready instance.
        /// </summary>
        private readonly ILazyResolver<IElementSectionViewModelOperation<MoreFromYourPensionOperationModel>> _resolver;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;

        public MoreFromYourPensionViewModel([NotNull] ILazyResolver<IElementSectionViewModelOperation<MoreFromYourPensionOperationModel>> elementSectionsResolver, [NotNull] IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior, [NotNull] IBasicRepository<Customer> customerRepository, [NotNull] IAnalyticsTracker analyticsTracker, [NotNull] IWebNavigator webNavigator)
        {
            _resolver = elementSectionsResolver;
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _customerRepository = customerRepository;
            _analyticsTracker = analyticsTracker;
            _webNavigator = webNavigator;
        }

        public override string Title => PensionStrings.MoreFromYourPensionTitle;

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            _analyticsTracker.ReportAppState(PensionTags.MoreFromYourPensionPageTag);
        }


        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // CreateElements is synchronous, so it waits on the asynchronous customer lookup here
            // and blocks the calling thread until that lookup completes.
            var pensionProduct = GetPensionProduct().GetAwaiter().GetResult();
            var model = new MoreFromYourPensionOperationModel
            {
                PensionProduct = pensionProduct,
                MoreFromYourPensionAction = new NonMvvmCrossAsyncCommand<string>(MoreFromYourPensionAction)
            };
            // The operation's name is the key the resolver is asked for, and the returned
            // operation turns the model into sections.
            return _resolver.Resolve(nameof(MoreFromYourPensionOperation)).CreateElementSections(model);
        }

        private async Task MoreFromYourPensionAction([CanBeNull] string arg)
        {
            _analyticsTracker.ReportUserAction(PensionTags.MorePensionDetailsTappedActionTag);

            // The product is looked up again when the user taps, rather than captured when the
            // elements were built.
            var pensionProduct = await GetPensionProduct();
            // The secure policy number is the only argument supplied to the path format.
            var relativeUrl = string.Format(PensionPaths.MoreFromYourPensionPathFormat, pensionProduct.SecurePolicyNumber);
            var webJourney = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(relativeUrl);
            // Any other status, or a success without a URI, ends the tap with nothing opened.
            if (webJourney.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success && webJourney.Uri != null)
            {
                _webNavigator.OpenUrlInternally(webJourney.Uri.AbsoluteUri);
            }
        }

        private async Task<PensionProduct> GetPensionProduct()
        {
            var customer = await _customerRepository.Get<Customer>();
            // The "as" cast yields null when no product matches PolicyNumber or the match is not a
            // PensionProduct.
            return customer.GetProduct(PolicyNumber) as PensionProduct;
        }
    }
}
