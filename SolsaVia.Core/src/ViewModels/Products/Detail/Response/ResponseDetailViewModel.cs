/*
 * Drives the detail screen of a response product on top of BaseDetailViewModel, which receives the
 * web deep link behavior, analytics tracker and web navigator. InitializeDisplayModel loads the
 * customer, finds the product by policy number and keeps it in _product. It hands the product,
 * with three action items, to the details creator, which builds DisplayModel. Help and Claim each
 * report an analytics event and navigate to the contact-us or claims screen. Documents requests a
 * policy documents journey link for _product and opens it in the internal browser, so it relies on
 * InitializeDisplayModel having run. The lifecycle overrides report the page state, reset the
 * feedback timer and evaluate the user for the survey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Components.Analytics;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Models.Shared;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Support.ContactUs;
using Bellalin.Mobile.ViewModels.SupportAndFaqs;
using SolsaVia.Core.Behaviors.Web;
using SolsaVia.Core.Services;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Claim;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail;

namespace SolsaVia.Core.ViewModels.Products.Detail.Response
{
    public class ResponseDetailViewModel : BaseDetailViewModel, ISurveyListener
    {
        /// <summary>
        /// Fixed title; the details creator uses the same resource for the header.
        /// </summary>
        public override string Title => ViewTitleStrings.ResponseProductDetailsTitle;

        /// <summary>
        /// Set by InitializeDisplayModel and read by DocumentsTapped. It is null until the display
        /// model has been initialized.
        /// </summary>
        private ResponseProduct _product;
        private readonly IBasicRepository<Bellalin.Mobile.Models.Customer.Customer> _customerRepository;
        private readonly IResponseDetailsViewModelCreator _detailsViewModelCreator;
        private readonly IPolicyWebJourneyBehavior _policyWebJourneyBehavior;
        private readonly IProductDiagnosticsOperationService _productDiagnosticsOperationService;
        private readonly IUserFeedbackComponent _userFeedbackComponent;

        public ResponseDetailViewModel(IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IBasicRepository<Bellalin.Mobile.Models.Customer.Customer> customerRepository, IAnalyticsTracker analyticsTracker,
            IResponseDetailsViewModelCreator detailsViewModelCreator, IPolicyWebJourneyBehavior policyWebJourneyBehavior,
            IProductDiagnosticsOperationService productDiagnosticsOperationService, IWebNavigator webNavigator,
            IUserFeedbackComponent userFeedbackComponent)
            : base(webDeepLinkJourneyBehavior, analyticsTracker, webNavigator)
        {
            _customerRepository = customerRepository;
            _detailsViewModelCreator = detailsViewModelCreator;
            _policyWebJourneyBehavior = policyWebJourneyBehavior;
            _productDiagnosticsOperationService = productDiagnosticsOperationService;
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
            // The page state is reported on each initialization, before the feedback timer is
            // reset.
            AnalyticsTracker.ReportAppState(StringResources.Analytics.Products.Detail.Response.ResponseDetailTags.ResponseDetailPageTag);
            _userFeedbackComponent.ResetTimer();
        }

        protected override IList<BaseDetailsCallToActionItemViewModel> GetCallToActionViewModelItems()
        {
            // The creator receives the items in this order: Help, Claim, then Documents. Each
            // handler is wrapped in a NonMvvmCrossAsyncCommand.
            return new List<BaseDetailsCallToActionItemViewModel>
            {
                CreateCallToActionItemViewModel(ProductDetailStrings.Help, HelpActionIcon, new NonMvvmCrossAsyncCommand(HelpTapped)),
                CreateCallToActionItemViewModel(ProductDetailStrings.Claim, ClaimActionIcon, new NonMvvmCrossAsyncCommand(ClaimTapped)),
                CreateCallToActionItemViewModel(ProductDetailStrings.Documents, ViewDocumentsActionIcon, new NonMvvmCrossAsyncCommand(DocumentsTapped))
            };
        }

        protected override void InitializeDisplayModel(string policyNumber)
        {
            // Blocks the calling thread until the repository task completes.
            Bellalin.Mobile.Models.Customer.Customer  customer = _customerRepository.Get<Bellalin.Mobile.Models.Customer.Customer>().GetAwaiter().GetResult();
            // First throws InvalidOperationException when no response product carries the given
            // policy number.
            _product = customer.Products.OfType<ResponseProduct>().First(p => p.PolicyNumber == policyNumber);
            // The action items are built fresh on each call. The creator checks both arguments
            // with Throw.IfNull before building anything.
            DisplayModel = _detailsViewModelCreator.Create(_product, GetCallToActionViewModelItems());
            // The view-details diagnostics operation is closed only after DisplayModel has been
            // assigned.
            _productDiagnosticsOperationService.ProductOperationEnded(_product, StringResources.AppDynamics.Operations.ProductViewDetailsFormat);
        }

        private Task HelpTapped()
        {
            AnalyticsTracker.ReportUserAction(StringResources.Analytics.Products.Detail.Response.ResponseDetailTags.ResponseDetailHelpActionTag);
            SimpleNavigator.NavigateTo<ResponseContactUsDetailViewModel>();
            // Navigation is requested synchronously, so a completed task is returned to fit the
            // async command signature.
            return Task.CompletedTask;
        }
        
        private Task ClaimTapped()
        {
            AnalyticsTracker.ReportUserAction(StringResources.Analytics.Products.Detail.Response.ResponseDetailTags.ResponseDetailMakeClaimActionTag);
            SimpleNavigator.NavigateTo<ResponseClaimsViewModel>();
            return Task.CompletedTask;
        }

        private async Task DocumentsTapped()
        {
            AnalyticsTracker.ReportUserAction(StringResources.Analytics.Products.Detail.Response.ResponseDetailTags.ResponseDetailViewDocumentsActionTag);
            // When the journey behavior returns null, only the analytics event above is recorded
            // and no diagnostics operation starts.
            Uri documentsUri = await _policyWebJourneyBehavior.GeneratePolicyDocumentsJourney(_product);

            if (documentsUri != null)
            {
                // The view-documents diagnostics operation starts just before the browser is
                // launched.
                _productDiagnosticsOperationService.ProductOperationStarted(_product, StringResources.AppDynamics.Operations.ProductViewDocumentsFormat, true);
                // The new Uri is built from the absolute form of the journey link. The returned
                // Uri must therefore be absolute, because AbsoluteUri throws
                // InvalidOperationException on a relative one.
                await LaunchInternalBrowser(new Uri(documentsUri.AbsoluteUri));
            }
        }

        public void OnSurveyShown(string viewName)
        {
            // The viewName argument is not used; the same tag is reported for every survey shown.
            AnalyticsTracker.ReportUserAction(StringResources.Analytics.Products.Detail.Response.ResponseDetailTags.QualtricsTag);
        }
    }
}
