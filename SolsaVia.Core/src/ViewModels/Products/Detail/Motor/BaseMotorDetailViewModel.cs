/*
 * Shared base for motor-policy detail screens. On initialization it loads the customer from the
 * repository, blocking until it arrives, and records whether the customer and its product list
 * were present. It then keeps the motor product whose policy number matches. It builds help,
 * claim, documents and change buttons whose handlers read that product. Most handlers branch on
 * whether the product is a Plus variant, either navigating to an in-app screen or opening a web
 * journey in the internal browser. Derived classes supply the analytics tags, and every handler
 * relies on InitializeDisplayModel having already set the product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Behaviors.ReplaceVehicle;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using SolsaVia.Core.Behaviors.Web;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Claim;
using SolsaVia.Core.ViewModels.Documents;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor
{
    /// <summary>
    /// Derived classes only have to provide the six analytics tags; display-model setup and the
    /// call-to-action list are supplied here through BaseDetailViewModel overrides.
    /// </summary>
    public abstract class BaseMotorDetailViewModel : BaseDetailViewModel
    {
        #region Fields

        /// <summary>
        /// Assigned only in InitializeDisplayModel. It becomes null when the customer's product
        /// list is null and keeps its previous value when no customer is returned; each command
        /// handler dereferences it.
        /// </summary>
        protected MotorProduct MotorInsuranceProduct;
        private readonly IPolicyWebJourneyBehavior _policyWebJourneyBehavior;
        private readonly IReplaceVehicleBehavior _replaceVehicleBehavior;

        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IDiagnosticsTracker _diagnosticsTracker;

        #endregion

        #region Services

        /// <summary>
        /// Stored for derived classes; nothing in this class calls it.
        /// </summary>
        protected readonly IMotorDetailsViewModelCreator DetailsViewModelCreator;

        #endregion

        #region Abstract Properties

        public abstract string AnalyticsPageTag { get; }
        public abstract string AnalyticsHelpTag { get; }
        public abstract string AnalyticsClaimTag { get; }
        public abstract string AnalyticsDocumentsTag { get; }
        public abstract string AnalyticsChangeTag { get; }
        public abstract string AnalyticsReplaceVehicleTag { get; }

        #endregion
         
        protected BaseMotorDetailViewModel(IAnalyticsTracker analyticsTracker,
            IPolicyWebJourneyBehavior policyWebJourneyBehavior,
            IMotorDetailsViewModelCreator detailsViewModelCreator,
            IReplaceVehicleBehavior replaceVehicleBehavior,
            IBasicRepository<Customer> customerRepository,
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior, IDiagnosticsTracker diagnosticsTracker, IWebNavigator webNavigator) : base(webDeepLinkJourneyBehavior, analyticsTracker, webNavigator)
        {
            _policyWebJourneyBehavior = policyWebJourneyBehavior;
            DetailsViewModelCreator = detailsViewModelCreator;
            _replaceVehicleBehavior = replaceVehicleBehavior;
            _customerRepository = customerRepository;
            // The same deep-link behavior is also passed to the base constructor; this copy is
            // kept for ReplaceVehicle.
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _diagnosticsTracker = diagnosticsTracker;
        }

        protected override void InitializeDisplayModel(string policyNumber)
        {
            // The metadata entries record which lookup step had no data, so a session trace shows
            // whether the customer or the product list was missing.
            var sessionMetaDataTracker = _diagnosticsTracker.GetSessionMetaDataTracker();

            // The override is synchronous, so the repository task is waited on here and the
            // calling thread blocks until it completes.
            var customer = _customerRepository.Get<Customer>().GetAwaiter().GetResult();
            sessionMetaDataTracker.AddMetaDataToSession("BaseMotorDetailViewModel.customer", customer != null ? "Not null" : "null");

            if(customer != null)
            {
                sessionMetaDataTracker.AddMetaDataToSession("BaseMotorDetailViewModel.customer.Products", customer.Products != null ? "Not null" : "null");

                // OfType filters to motor products before matching, and First throws
                // InvalidOperationException when none has this policy number. For example,
                // products [home P1, motor P2] with policy "P1" throw, because the home product is
                // filtered out first.
                MotorInsuranceProduct = customer?.Products?.OfType<MotorProduct>().First(p => p.PolicyNumber == policyNumber);

                // The page view is reported only when a customer was found.
                AnalyticsTracker.ReportAppState(AnalyticsPageTag);
            }
        }

        protected override IList<BaseDetailsCallToActionItemViewModel> GetCallToActionViewModelItems()
        {
            // Buttons are built in help, claim, documents, change order, each wrapping one of the
            // handlers below in an async command.
            var items = new List<BaseDetailsCallToActionItemViewModel>
            {
                CreateCallToActionItemViewModel(ProductDetailStrings.Help, HelpActionIcon, new NonMvvmCrossAsyncCommand(HelpTapped)),
                CreateCallToActionItemViewModel(ProductDetailStrings.Claim, ClaimActionIcon, new NonMvvmCrossAsyncCommand(ClaimTapped)),
                CreateCallToActionItemViewModel(ProductDetailStrings.Documents, ViewDocumentsActionIcon, new NonMvvmCrossAsyncCommand(DocumentsTapped)),
                CreateCallToActionItemViewModel(ProductDetailStrings.Change, EditActionIcon, new NonMvvmCrossAsyncCommand(ChangePolicyTapped)),
            };

            return items;
        }

        /// <summary>
        /// Plus variants need a matching key in bellalinPlusTags, otherwise the indexer throws.
        /// </summary>
        protected string GetReportingTagForProduct(string defaultTag, IDictionary<string, string> bellalinPlusTags) => MotorInsuranceProduct.IsBellalinPlusVariant() ? bellalinPlusTags[defaultTag] : defaultTag;

        #region Command methods

        private Task HelpTapped()
        {
            AnalyticsTracker.ReportUserAction(AnalyticsHelpTag);

            // The contact screen title distinguishes Plus motor cover from standard motor cover.
            var title = MotorInsuranceProduct.IsBellalinPlusVariant() ? ProductStrings.BellalinPlusMotor : ProductStrings.Motor;

            var contactUsNavigationData = new ContactUsDetailNavigationData { Title = title };
            SimpleNavigator.NavigateTo<ContactUsDetailViewModel>(contactUsNavigationData.EncodeIntoDictionary());

            return Task.CompletedTask;
        }

        private Task ClaimTapped()
        {
            AnalyticsTracker.ReportUserAction(AnalyticsClaimTag);

            // Plus and standard products go to separate claim screens; no navigation data is
            // passed to either.
            if (MotorInsuranceProduct.IsBellalinPlusVariant())
            {
                SimpleNavigator.NavigateTo<BellalinPlusMotorClaimsViewModel>();
            }
            else
            {
                SimpleNavigator.NavigateTo<MotorClaimsViewModel>();
            }

            return Task.CompletedTask;
        }

        private async Task DocumentsTapped()
        {
            AnalyticsTracker.ReportUserAction(AnalyticsDocumentsTag);

            // Standard products open the in-app documents list keyed by secure policy number. Plus
            // products get a generated web journey instead, and when that URI is null nothing
            // opens after the analytics event.
            if (!MotorInsuranceProduct.IsBellalinPlusVariant())
            {
                var navigationData = new DocumentNavigationData { SecurePolicyNumber = MotorInsuranceProduct.SecurePolicyNumber, IsPensionJourney = false };
                SimpleNavigator.NavigateTo<DocumentsViewModel>(navigationData.EncodeIntoDictionary());
            }
            else
            {
                var policyDocsUri = await _policyWebJourneyBehavior.GeneratePolicyDocumentsJourney(MotorInsuranceProduct);

                if (policyDocsUri != null)
                {
                    await LaunchInternalBrowser(policyDocsUri);
                }
            }
        }

        private async Task ChangePolicyTapped()
        {
            // The replace-or-change choice is offered only for non-Plus products that the
            // replace-vehicle behavior accepts. A Plus product, or an ineligible standard one,
            // goes straight to the change journey.
            if (!MotorInsuranceProduct.IsBellalinPlusVariant() && _replaceVehicleBehavior.IsEligibleForVehicleReplacement(MotorInsuranceProduct))
            {
                PresentOptionsPopup();
            }
            else
            {
                await ChangePolicy();
            }
        }

        #endregion

        #region Private methods

        private async Task ChangePolicy()
        {
            // The change tag is reported here rather than in ChangePolicyTapped, so it fires both
            // on the direct path and when chosen from the options sheet.
            AnalyticsTracker.ReportUserAction(AnalyticsChangeTag);
            var policyChangeUri = await _policyWebJourneyBehavior.GenerateChangePolicyDetailsJourney(MotorInsuranceProduct);

            await LaunchInternalBrowser(policyChangeUri);
        }

        private async Task ReplaceVehicle()
        {
            AnalyticsTracker.ReportUserAction(AnalyticsReplaceVehicleTag);
            // A relative site path keyed by secure policy number; the deep-link behavior turns it
            // into an authenticated URI.
            string replaceVehicleWebLink =
                $"/MyMotor/ReplaceVehicle/{MotorInsuranceProduct.SecurePolicyNumber}";

            var authenticatedWebJourneyResult =
                await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(replaceVehicleWebLink);

            // Any status other than Success ends silently, with no browser and no alert.
            if (authenticatedWebJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success)
            {
                await LaunchInternalBrowser(authenticatedWebJourneyResult.Uri);
            }
        }

        private void PresentOptionsPopup()
        {
            // Two neutral options, each running its own handler, which reports its own analytics
            // tag.
            var sheet = new SheetViewModel
            {
                SheetOptions = new List<SheetOptionViewModel>
                {
                    new SheetOptionViewModel {OptionType = SheetOptionType.Neutral, OptionAction = new Tuple<string, IAsyncCommand>(ProductDetailStrings.ChangePolicy, new NonMvvmCrossAsyncCommand(ChangePolicy))},
                    new SheetOptionViewModel {OptionType = SheetOptionType.Neutral, OptionAction = new Tuple<string, IAsyncCommand>(ProductDetailStrings.ReplaceVehicle, new NonMvvmCrossAsyncCommand(ReplaceVehicle))},
                }
            };

            SimplePopupPresenter.ShowSheet(sheet);
        }

        #endregion
    }
}
