/*
 * Holds the dependencies shared by the pension tabs and builds each tab view model on request.
 * Each tab gets the same navigator and popup presenter, plus the pension product where that tab
 * needs it. The in-app single-payment request is routed by a provider check to one of two view
 * models that share an interface. Several operations reach the tabs as lazy resolvers, and the
 * tabs shown here call Resolve with an operation name inside CreateElements rather than receiving
 * a resolved operation.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Behaviors.Documents;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Pensions.Tabs;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.Models;

namespace SolsaVia.Core.ViewModels.Pensions.Tabs
{
    public class PensionTabViewModelFactory : IPensionTabViewModelFactory
    {
        private readonly IPensionManageTabOperation _pensionManageTabOperation;
        private readonly IElementSectionViewModelOperation<YourPaymentBreakdownTabOperationModel> _yourPaymentBreakdownTabOperation;
        /// <summary>
        /// These resolvers are passed to the tabs unresolved; for example,
        /// SinglePaymentUnisureTabViewModel resolves "SinglePaymentUnisureOperation" each time it
        /// builds its sections.
        /// </summary>
        private readonly ILazyResolver<IElementSectionViewModelOperation<SinglePaymentInAppOperationModel>> _singlePaymentResolver;
        private readonly ILazyResolver<IElementSectionViewModelOperation<SinglePaymentUnisureOperationModel>> _singlePaymentUnisureResolver;
        /// <summary>
        /// Shared by the regular-payment, online and provider-routed in-app tabs, each of which
        /// picks its operation by a name of its own.
        /// </summary>
        private readonly ILazyResolver<IElementSectionViewModelOperation> _operationResolver;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IPensionDetailTabOperation _pensionDetailTabOperation;
        private readonly IPensionSnapshotBehavior _pensionSnapshotBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly ISimpleNavigator _simpleNavigator;
        private readonly ISimplePopupPresenter _simplePopupPresenter;
        /// <summary>
        /// Only the generic in-app tab receives this navigator; the payment breakdown tab uses
        /// whichever navigator its caller passes in.
        /// </summary>
        private readonly IWebNavigator _webNavigator;
        private readonly ServerConfiguration _serverConfiguration;
        private readonly AppConfiguration _appConfiguration;
        private readonly INavigationMonitor _navigationMonitor;
        private readonly ISinglePaymentMyMoneyResources _myMoneyResources;
        private readonly ISinglePaymentUnisureResources _singlePaymentUnisureResources;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IDocumentsBehavior _documentBehavior;

        /// <summary>
        /// Every argument is stored as given with no null checks, so a missing dependency shows up
        /// only when a created tab uses it.
        /// </summary>
        public PensionTabViewModelFactory(IPensionManageTabOperation pensionManageTabOperation,
            IElementSectionViewModelOperation<YourPaymentBreakdownTabOperationModel> yourPaymentBreakdownTabOperation,
            ILazyResolver<IElementSectionViewModelOperation<SinglePaymentInAppOperationModel>> singlePaymentResolver,
            ILazyResolver<IElementSectionViewModelOperation> operationResolver,
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IPensionDetailTabOperation pensionDetailTabOperation,
            IAnalyticsTracker analyticsTracker,
            ISimpleNavigator simpleNavigator,
            ISimplePopupPresenter simplePopupPresenter, 
            IWebNavigator webNavigator, 
            AppConfiguration appConfiguration,
            ServerConfiguration serverConfiguration,
            INavigationMonitor navigationMonitor,
            ISinglePaymentMyMoneyResources myMoneyResources,
            ISinglePaymentUnisureResources singlePaymentUnisureResources,
            ILazyResolver<IElementSectionViewModelOperation<SinglePaymentUnisureOperationModel>> singlePaymentUnisureResolver,
            IPensionSnapshotBehavior pensionSnapshotBehavior,
            IBasicRepository<Customer> customerRepository,
            IDocumentsBehavior documentsBehavior)
        {
            _pensionManageTabOperation = pensionManageTabOperation;
            _pensionSnapshotBehavior = pensionSnapshotBehavior;
            _yourPaymentBreakdownTabOperation = yourPaymentBreakdownTabOperation;
            _singlePaymentResolver = singlePaymentResolver;
            _operationResolver = operationResolver;
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _pensionDetailTabOperation = pensionDetailTabOperation;
            _analyticsTracker = analyticsTracker;
            _simpleNavigator = simpleNavigator;
            _simplePopupPresenter = simplePopupPresenter;
            _webNavigator = webNavigator;
            _appConfiguration = appConfiguration;
            _serverConfiguration = serverConfiguration;
            _navigationMonitor = navigationMonitor;
            _myMoneyResources = myMoneyResources;
            _singlePaymentUnisureResources = singlePaymentUnisureResources;
            _singlePaymentUnisureResolver = singlePaymentUnisureResolver;
            _customerRepository = customerRepository;
            _documentBehavior = documentsBehavior;

        }

        /// <summary>
        /// The only tab given NavigationData here, with a single "policyNumber" key copied from the
        /// product at creation time.
        /// </summary>
        public IPensionManageTabViewModel CreatePensionManageTabViewModel(PensionProduct pensionProduct)
        {
            return new PensionManageTabViewModel(_pensionManageTabOperation, _analyticsTracker, _appConfiguration, pensionProduct)
            {
                SimpleNavigator = _simpleNavigator,
                SimplePopupPresenter = _simplePopupPresenter,
                NavigationData = new Dictionary<string, string>
                {
                    {"policyNumber", pensionProduct.PolicyNumber}
                }
        };
        }

        /// <summary>
        /// The details tab gets the snapshot, customer repository and document dependencies that no
        /// other tab here receives.
        /// </summary>
        public IPensionDetailTabViewModel CreatePensionDetailsTabViewModel(PensionProduct pensionProduct)
        {
            return new PensionDetailTabViewModel(_analyticsTracker, _pensionDetailTabOperation, pensionProduct, _appConfiguration, _pensionSnapshotBehavior, _customerRepository, _documentBehavior)
            {
                SimpleNavigator = _simpleNavigator,
                SimplePopupPresenter = _simplePopupPresenter
            };
        }

        /// <summary>
        /// Heading, subheader, fund value and colours are passed straight through without checks.
        /// The webNavigator argument is used instead of the injected _webNavigator field.
        /// </summary>
        public IYourPaymentBreakdownTabViewModel CreateYourPaymentBreakdownTabViewModel(PensionComponent pensionComponent, PensionProduct pensionProduct, string headingText, string subheaderText, decimal fundValue,
            string[] hexColors, IWebNavigator webNavigator)
        {
            return new YourPaymentBreakdownTabViewModel(_webDeepLinkJourneyBehavior, _analyticsTracker, _yourPaymentBreakdownTabOperation, pensionComponent, pensionProduct, headingText, subheaderText, fundValue,
                hexColors, webNavigator)
            {
                SimpleNavigator = _simpleNavigator,
                SimplePopupPresenter = _simplePopupPresenter
            };
        }

        public ISinglePaymentInAppTabViewModel CreateSinglePaymentInAppTabViewModel(PensionProduct pensionProduct)
        {
            // A pension whose provider matches "MyMoney" gets SinglePaymentMyMoneyTabViewModel,
            // which is built without the pension product; any other provider gets
            // SinglePaymentInAppTabViewModel with the product. Both come back as
            // ISinglePaymentInAppTabViewModel, so callers cannot tell them apart.
            return pensionProduct.IsPensionWithProvider("MyMoney")
                ? CreateMyMoneySinglePaymentInAppTab()
                : CreateSinglePaymentInAppTab(pensionProduct);
        }

        /// <summary>
        /// Takes no pension product; the tab's content comes from the resolved operation and the
        /// Unisure resources.
        /// </summary>
        public ISinglePaymentUnisureTabViewModel CreateSinglePaymentUnisureTabViewModel()
        {
            return new SinglePaymentUnisureTabViewModel(_analyticsTracker, _singlePaymentUnisureResolver,
                _singlePaymentUnisureResources)
            {
                SimpleNavigator = _simpleNavigator,
                SimplePopupPresenter = _simplePopupPresenter
            };
        }

        /// <summary>
        /// Shares _operationResolver with the online and provider-routed in-app tabs; the tab
        /// chooses which named operation to resolve.
        /// </summary>
        public IMakePaymentsRegularPaymentTabViewModel CreateMakePaymentsRegularTabViewModel()
        {
            return new MakePaymentsRegularPaymentTabViewModel(_operationResolver)
            {
                SimpleNavigator = _simpleNavigator,
                SimplePopupPresenter = _simplePopupPresenter
            };
        }

        /// <summary>
        /// Like the regular-payment tab, this one gets only the shared resolver and the two
        /// presenters.
        /// </summary>
        public ISinglePaymentOnlineTabViewModel CreateSinglePaymentOnlineTabViewModel()
        {
            return new SinglePaymentOnlineTabViewModel(_operationResolver)
            {
                SimpleNavigator = _simpleNavigator,
                SimplePopupPresenter = _simplePopupPresenter
            };
        }

        /// <summary>
        /// The only tab here that is given the navigation monitor as well as the navigator and
        /// popup presenter.
        /// </summary>
        private ISinglePaymentInAppTabViewModel CreateMyMoneySinglePaymentInAppTab()
        {
            return new SinglePaymentMyMoneyTabViewModel(_operationResolver, _myMoneyResources)
            {
                SimpleNavigator = _simpleNavigator,
                SimplePopupPresenter = _simplePopupPresenter,
                NavigationMonitor = _navigationMonitor
            };
        }

        /// <summary>
        /// The generic in-app tab needs the product, server configuration, web deep-link journey
        /// and injected web navigator, none of which the provider-routed variant receives.
        /// </summary>
        private ISinglePaymentInAppTabViewModel CreateSinglePaymentInAppTab(PensionProduct pensionProduct)
        {
            return new SinglePaymentInAppTabViewModel(_singlePaymentResolver, pensionProduct,
                _webDeepLinkJourneyBehavior, _serverConfiguration, _analyticsTracker, _webNavigator)
            {
                SimpleNavigator = _simpleNavigator,
                SimplePopupPresenter = _simplePopupPresenter
            };
        }
    }
}
