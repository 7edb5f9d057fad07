/*
 * Runs the detail screen for one private health insurance policy. InitializeDisplayModel finds the
 * customer's product by policy number and stores it in _product. It then asks the details creator
 * to build the display model, passing call-to-action buttons and a clickable hospital-list section
 * whose commands point back to this class's tap handlers. The claim, documents and change handlers
 * record a diagnostics start and an analytics action, build a web journey URI and open it in the
 * internal browser. Help navigates to a contact screen instead. Every handler and
 * GetCallToActionViewModelItems read _product, so it must be assigned first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Components.Analytics;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.Behaviors.Web;
using SolsaVia.Core.Services;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics.Products.Detail.Protection;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail;

namespace SolsaVia.Core.ViewModels.Products.Detail.Health
{
    /// <summary>
    /// Implements ISurveyListener because ViewIsVisible hands this instance to the feedback
    /// component, which can then call OnSurveyShown.
    /// </summary>
    public class PrivateHealthInsuranceDetailViewModel : BaseDetailViewModel, ISurveyListener
    {
        /// <summary>
        /// Compared with _product.ProductType in two places: it adds the Documents and Change
        /// actions and picks the help title; any other type gets only Help and Claim and the
        /// corporate help title.
        /// </summary>
        private const string PrivateMedicalInsuranceProductType = "PrivateMedicalInsurance";

        /// <summary>
        /// Stays null until InitializeDisplayModel finds a match; the tap handlers dereference it
        /// without checks.
        /// </summary>
        private PrivateHealthInsuranceProduct _product;

        private readonly IPrivateHealthInsuranceDetailsViewModelCreator _detailsViewModelCreator;
        private readonly IProductDiagnosticsOperationService _productDiagnosticsOperationService;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IPolicyWebJourneyBehavior _policyWebJourneyBehavior;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IUserFeedbackComponent _userFeedbackComponent;

        public override string Title => ViewTitleStrings.PrivateHealthInsuranceProductDetailsTitle;

        public PrivateHealthInsuranceDetailViewModel(IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IPolicyWebJourneyBehavior policyWebJourneyBehavior, 
            IAnalyticsTracker analyticsTracker,
            IPrivateHealthInsuranceDetailsViewModelCreator privateHealthInsuranceViewModelCreator,
            IProductDiagnosticsOperationService productDiagnosticsOperationService, 
            IBasicRepository<Customer> customerRepository, 
            IWebNavigator webNavigator,
            IUserFeedbackComponent userFeedbackComponent) : base(webDeepLinkJourneyBehavior, analyticsTracker, webNavigator)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _detailsViewModelCreator = privateHealthInsuranceViewModelCreator;
            _productDiagnosticsOperationService = productDiagnosticsOperationService;
            _policyWebJourneyBehavior = policyWebJourneyBehavior;
            _customerRepository = customerRepository;
            _userFeedbackComponent = userFeedbackComponent;
        }

        public override void ViewIsVisible()
        {
            base.ViewIsVisible();
            _userFeedbackComponent.EvaluateUserForFeedback(this, "ProductDetails");
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(ProtectionDetailTags.PrivateHealthInsuranceDetailPageTag);
            // The feedback timer restarts each time the view initializes, separately from the
            // evaluation done when it becomes visible.
            _userFeedbackComponent.ResetTimer();
        }

        protected override void InitializeDisplayModel(string policyNumber)
        {
            try
            {
                // Blocks on the async repository call because this override is void. First throws
                // when no private health product has this policy number, and the catch below then
                // leaves DisplayModel unchanged.
                _product = _customerRepository.Get().GetAwaiter().GetResult().Products
                    .OfType<PrivateHealthInsuranceProduct>().First(p => p.PolicyNumber == policyNumber);

                // _product has to be set before this call because GetCallToActionViewModelItems
                // reads its ProductType; the hospital list goes in as the clickable sections,
                // which the information creator appends last.
                DisplayModel = _detailsViewModelCreator.Create(_product,GetCallToActionViewModelItems(),
                    GetAdditionalAction(ProductDetailStrings.HospitalList, HospitalListTapped));

                // The view-details diagnostic ends only after the model was built, so a failure
                // above skips it.
                _productDiagnosticsOperationService.ProductOperationEnded(_product,
                    StringResources.AppDynamics.Operations.ProductViewDetailsFormat);
            }
            catch (Exception ex)
            {
                // Failures in lookup, model creation or diagnostics are logged and not rethrown.
                Logger.Log("Error initializing Display Model", ex);
            }
        }

        /// <summary>
        /// Example: for ProductType "PrivateMedicalInsurance" the list holds Help, Claim, Documents
        /// and Change; for any other type it holds only Help and Claim.
        /// </summary>
        protected override IList<BaseDetailsCallToActionItemViewModel> GetCallToActionViewModelItems()
        {
            var callToActions = new List<BaseDetailsCallToActionItemViewModel>
            {
                CreateCallToActionItemViewModel(ProductDetailStrings.Help, HelpActionIcon, 
                    new NonMvvmCrossAsyncCommand(HelpTapped)),
                
                CreateCallToActionItemViewModel(ProductDetailStrings.Claim, ClaimActionIcon,
                    new NonMvvmCrossAsyncCommand(ClaimTapped))
            };

            // The same type check picks the help screen title in HelpTapped.
            if (_product.ProductType == PrivateMedicalInsuranceProductType)
                callToActions.TryAddRange(new List<BaseDetailsCallToActionItemViewModel>
                {
                    CreateCallToActionItemViewModel(ProductDetailStrings.Documents, ViewDocumentsActionIcon,
                        new NonMvvmCrossAsyncCommand(DocumentsTapped)),
                    CreateCallToActionItemViewModel(ProductDetailStrings.Change, EditActionIcon,
                        new NonMvvmCrossAsyncCommand(ChangeTapped))
                });


            return callToActions;
        }

        /// <summary>
        /// Returns a one-element list holding a clickable section with a header and no information
        /// items; tapping it runs clickTask through an async command.
        /// </summary>
        private IList<DetailsInformationSectionViewModel> GetAdditionalAction(string title, Func<Task> clickTask)
        {
            var header = new DetailsInformationSectionHeaderViewModel {Title = title,}; 
            var section = new DetailsInformationSectionViewModel
            {
                Header = header, 
                InformationItems = null,
                SectionType = DetailsInformationSectionType.Clickable, 
                SectionClickedCommand = new NonMvvmCrossAsyncCommand(clickTask)
            };

            return new List<DetailsInformationSectionViewModel> {section};
        }

        private Task HelpTapped()
        {
            AnalyticsTracker.ReportUserAction(ProtectionDetailTags.PrivateHealthInsuranceHelpActionTag);
            var navigationData = new ContactUsDetailNavigationData
            {
                Title = _product.ProductType == PrivateMedicalInsuranceProductType ?
                    ProductStrings.PrivateHealth : ProductStrings.CorporatePrivateMedical
            };
            // The navigation data is passed to the navigator as an encoded dictionary.
            SimpleNavigator.NavigateTo<ContactUsDetailViewModel>(navigationData.EncodeIntoDictionary());

            // Navigation here is synchronous, so a completed task satisfies the Func<Task> the
            // command expects.
            return Task.CompletedTask;
        }

        private async Task ClaimTapped()
        {
            // The diagnostic operation starts before analytics and URI generation, so it is
            // recorded even if building the journey fails.
            _productDiagnosticsOperationService.ProductOperationStarted(_product,
                StringResources.AppDynamics.Operations.ProductMakeAClaimFormat, true);
            AnalyticsTracker.ReportUserAction(ProtectionDetailTags.PrivateHealthInsuranceMakeAClaimActionTag);
            var policyClaimJourneyUri = await _policyWebJourneyBehavior.GeneratePrivateHealthPolicyClaimJourney(_product);
            await LaunchInternalBrowser(policyClaimJourneyUri);
        }

        private async Task DocumentsTapped()
        {
            _productDiagnosticsOperationService.ProductOperationStarted(_product,
                StringResources.AppDynamics.Operations.ProductViewDocumentsFormat, true);
            AnalyticsTracker.ReportUserAction(
                ProtectionDetailTags.PrivateHealthInsuranceDocumentsActionTag);
            // Only the product's DocumentsReference is passed here, whereas claim and change pass
            // the whole product.
            var policyDocsUri = await _policyWebJourneyBehavior
                .GeneratePrivateHealthPolicyDocumentsJourney(_product.DocumentsReference);
            await LaunchInternalBrowser(policyDocsUri);
        }

        private async Task ChangeTapped()
        {
            _productDiagnosticsOperationService.ProductOperationStarted(_product,
                StringResources.AppDynamics.Operations.ProductChangeFormat, true);

            AnalyticsTracker.ReportUserAction(ProtectionDetailTags.PrivateHealthChangeActionTag);
            var policyDocsUri = await _policyWebJourneyBehavior.GeneratePrivateHealthPolicyChangeJourney(_product);
            await LaunchInternalBrowser(policyDocsUri);
        }

        private async Task HospitalListTapped()
        {
            // Round-tripping through Uri only works if the path string is an absolute URI;
            // otherwise the constructor throws before any journey is requested.
            var url = await _webDeepLinkJourneyBehavior.GetUnauthenticatedWebJourneyAsync(
                new Uri(ProductPaths.PrivateHealthInsuranceHospitalDetailsPath).ToString());
            // With no URL the browser is not opened, but the tap is still reported below.
            if (url != null)
            {
                await LaunchInternalBrowser(url);
            }

            AnalyticsTracker.ReportUserAction(ProtectionDetailTags.PrivateHealthHospitalListActionTag);
        }

        public void OnSurveyShown(string viewName)
        {
            // viewName is ignored; every shown survey reports the same tag.
            AnalyticsTracker.ReportUserAction(ProtectionDetailTags.PrivateHealthInsuranceQualtricsTag);
        }
    }
}
