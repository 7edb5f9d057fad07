/*
 * Base view model for home insurance detail screens. On initialisation it loads the customer
 * synchronously, finds the home product with the given policy number and reports the page's
 * analytics state. It builds four call-to-action items: help, claim, documents and change. Each
 * handler first reports its own analytics tag, then either navigates within the app or opens a
 * generated web journey in the internal browser. Subclasses supply the analytics tags and the
 * display model. The handlers and GetReportingTagForProduct all read HomeInsuranceProduct, so
 * InitializeDisplayModel must set it before any of them runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using SolsaVia.Core.Behaviors.Web;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Claim;
using SolsaVia.Core.ViewModels.Documents;
using SolsaVia.Core.ViewModels.Products.Claim;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;

namespace SolsaVia.Core.ViewModels.Products.Detail.Home
{
    public abstract class BaseHomeDetailViewModel : BaseDetailViewModel
    {
        #region Privates

        /// <summary>
        /// Assigned only in InitializeDisplayModel when a customer is found; if it stays null,
        /// every tap handler and GetReportingTagForProduct will throw when they dereference it.
        /// </summary>
        protected HomeProduct HomeInsuranceProduct;
        protected readonly IHomeDetailsViewModelCreator DetailsViewModelCreator;
        private readonly IPolicyWebJourneyBehavior _policyWebJourneyBehavior;
        private readonly IBasicRepository<Customer> _customerRepository;
        #endregion
        /// <summary>
        /// Each tag is read at the moment it is reported, so a subclass that derives it from
        /// HomeInsuranceProduct needs the product to be set by then.
        /// </summary>
        protected abstract string AnalyticsPageTag { get; }
        protected abstract string AnalyticsHelpTag { get; }
        protected abstract string AnalyticsClaimTag { get; }
        protected abstract string AnalyticsDocumentsTag { get; }
        protected abstract string AnalyticsChangeTag { get; }

        #region Constructor
        protected BaseHomeDetailViewModel(
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IAnalyticsTracker analyticsTracker,
            IPolicyWebJourneyBehavior policyWebJourneyBehavior,
            IHomeDetailsViewModelCreator detailsViewModelCreator,
            IBasicRepository<Customer> customerRepository,
            IWebNavigator webNavigator)
            : base(webDeepLinkJourneyBehavior, analyticsTracker, webNavigator)
        {
            _policyWebJourneyBehavior = policyWebJourneyBehavior;
            DetailsViewModelCreator = detailsViewModelCreator;
            _customerRepository = customerRepository;
        }
        #endregion

        #region Overrights

        protected override void InitializeDisplayModel(string policyNumber)
        {
            // This override is synchronous, so it blocks the calling thread until the repository
            // task completes.
            var customer = _customerRepository.Get<Customer>().GetAwaiter().GetResult();
            // When the repository returns no customer, the product is left unset and no page state
            // is reported.
            if (customer != null)
            {
                // First throws InvalidOperationException if the customer has no home product with
                // this policy number; nothing here catches it.
                HomeInsuranceProduct = customer.Products.OfType<HomeProduct>().First(p => p.PolicyNumber == policyNumber);
                // Reported only after the product is assigned, because subclass page tags may
                // choose a variant tag based on it.
                AnalyticsTracker.ReportAppState(AnalyticsPageTag);
            }           
        }

        /// <summary>
        /// The list order fixes the order of the actions: help, claim, documents, change. Each
        /// command wraps one of the handlers below.
        /// </summary>
        protected override IList<BaseDetailsCallToActionItemViewModel> GetCallToActionViewModelItems()
            => new List<BaseDetailsCallToActionItemViewModel>
            {
                CreateCallToActionItemViewModel(
                    ProductDetailStrings.Help,
                    HelpActionIcon,
                    new NonMvvmCrossAsyncCommand(HelpTapped)),
                CreateCallToActionItemViewModel(
                    ProductDetailStrings.Claim,
                    ClaimActionIcon,
                    new NonMvvmCrossAsyncCommand(ClaimTapped)),
                CreateCallToActionItemViewModel(
                    ProductDetailStrings.Documents,
                    ViewDocumentsActionIcon,
                    new NonMvvmCrossAsyncCommand(DocumentsTapped)),
                CreateCallToActionItemViewModel(
                    ProductDetailStrings.Change,
                    EditActionIcon,
                    new NonMvvmCrossAsyncCommand(ChangeTapped))
            };

        #endregion

        /// <summary>
        /// Returns the mapped tag for Bellalin Plus products and the default tag otherwise. For
        /// example, with the map {"A" -&gt; "APlus"}, a Plus product and defaultTag "A" give
        /// "APlus", while a non-Plus product gives "A". For a Plus product, the indexer throws
        /// KeyNotFoundException if defaultTag is not a key in the map.
        /// </summary>
        protected string GetReportingTagForProduct(
            string defaultTag,
            IDictionary<string, string> bellalinPlusTags)
        {
            return HomeInsuranceProduct.IsBellalinPlusVariant() ? bellalinPlusTags[defaultTag] : defaultTag;
        }

        /// <summary>
        /// Works synchronously and returns a completed task so it fits the async command signature.
        /// </summary>
        private Task HelpTapped()
        {
            AnalyticsTracker.ReportUserAction(AnalyticsHelpTag);

            // The contact screen's title follows the product variant.
            var navigationData = new ContactUsDetailNavigationData
            {
                Title = HomeInsuranceProduct.IsBellalinPlusVariant()
                    ? ProductStrings.BellalinPlusHome
                    : ProductStrings.Home
            };

            SimpleNavigator.NavigateTo<ContactUsDetailViewModel>(navigationData.EncodeIntoDictionary());

            return Task.CompletedTask;
        }

        private Task ClaimTapped()
        {
            AnalyticsTracker.ReportUserAction(AnalyticsClaimTag);

            // Plus products open their own claims screen with no parameters; other products pass
            // their policy number.
            if (HomeInsuranceProduct.IsBellalinPlusVariant())
            {
                SimpleNavigator.NavigateTo<BellalinPlusHomeClaimsViewModel>();
            }
            else
            {
                var navigationData = new PolicyNumberNavigationData { PolicyNumber = HomeInsuranceProduct.PolicyNumber }
                    .EncodeIntoDictionary();

                SimpleNavigator.NavigateTo<HomeClaimViewModel>(navigationData);
            }

            return Task.CompletedTask;
        }

        private async Task DocumentsTapped()
        {
            AnalyticsTracker.ReportUserAction(AnalyticsDocumentsTag);

            // Non-Plus products show in-app documents keyed by the secure policy number. Plus
            // products open a generated web journey instead.
            if (!HomeInsuranceProduct.IsBellalinPlusVariant())
            {
                var navigationData = new DocumentNavigationData
                {
                    SecurePolicyNumber = HomeInsuranceProduct.SecurePolicyNumber,
                    IsPensionJourney = false
                }.EncodeIntoDictionary();

                SimpleNavigator.NavigateTo<DocumentsViewModel>(navigationData);
            }
            else
            {
                var policyDocsUri = await _policyWebJourneyBehavior.GeneratePolicyDocumentsJourney(
                    HomeInsuranceProduct);

                // A null URI means no journey was generated, and then nothing is shown.
                if (policyDocsUri != null)
                {
                    await LaunchInternalBrowser(policyDocsUri);
                }
            }
        }

        /// <summary>
        /// Works the same for every variant: it always goes through a generated web journey and
        /// does nothing if the URI is null.
        /// </summary>
        private async Task ChangeTapped()
        {
            AnalyticsTracker.ReportUserAction(AnalyticsChangeTag);

            var policyChangeUri = await _policyWebJourneyBehavior.GenerateChangePolicyDetailsJourney(
                HomeInsuranceProduct);

            if (policyChangeUri != null)
            {
                await LaunchInternalBrowser(policyChangeUri);
            }
        }
    }
}
