/*
 * Shows the detail page for one travel policy. When the base class asks for a display model for a
 * policy number, the customer is loaded and the matching travel product is picked. That product
 * and three action buttons (help, claim, documents) go to the creator, which builds the page
 * model. The chosen product stays in a field so the documents action can build its web journey
 * from it later. The lifecycle hooks report analytics and drive the feedback component: its timer
 * is reset on initialization, and it evaluates the user whenever the view becomes visible, with
 * this object as the survey listener.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Components.Analytics;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.Behaviors.Web;
using SolsaVia.Core.Services;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Claim;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail;
using Analytics = SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Products.Detail.Travel
{
    public class TravelDetailViewModel : BaseDetailViewModel, ISurveyListener
    {
        /// <summary>
        /// Set only by InitializeDisplayModel and null before that, so the documents action depends
        /// on the display model having been built first.
        /// </summary>
        private TravelProduct _product;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly ITravelDetailsViewModelCreator _detailsViewModelCreator;
        private readonly IPolicyWebJourneyBehavior _policyWebJourneyBehavior;
        private readonly IProductDiagnosticsOperationService _productDiagnosticsOperationService;
        private readonly IUserFeedbackComponent _userFeedbackComponent;

        public override string Title => ViewTitleStrings.TravelProductDetailsTitle;

        public TravelDetailViewModel(
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            Bellalin.Mobile.Application.Support.Analytics.IAnalyticsTracker analyticsTracker,
            ITravelDetailsViewModelCreator detailsViewModelCreator,
            IPolicyWebJourneyBehavior policyWebJourneyBehavior,
            IProductDiagnosticsOperationService productDiagnosticsOperationService,
            IBasicRepository<Customer> customerRepository,
            IWebNavigator webNavigator,
            IUserFeedbackComponent userFeedbackComponent) : base(webDeepLinkJourneyBehavior, analyticsTracker, webNavigator)
        {
            _detailsViewModelCreator = detailsViewModelCreator;
            _policyWebJourneyBehavior = policyWebJourneyBehavior;
            _productDiagnosticsOperationService = productDiagnosticsOperationService;
            _customerRepository = customerRepository;
            _userFeedbackComponent = userFeedbackComponent;
        }

        public override void ViewIsVisible()
        {
            base.ViewIsVisible();
            // Passing this instance makes OnSurveyShown the callback when a survey appears;
            // "ProductDetails" identifies the view to the feedback component.
            _userFeedbackComponent.EvaluateUserForFeedback(this, "ProductDetails");
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(StringResources.Analytics.Products.Detail.Travel.TravelDetailTags.TravelDetailPageTag);
            // Resetting here, before the view becomes visible, restarts the feedback timing each
            // time the page is initialized.
            _userFeedbackComponent.ResetTimer();
        }

        protected override void InitializeDisplayModel(string policyNumber)
        {
            // The override returns void, so the async repository call is waited on synchronously
            // here.
            var customer = _customerRepository.Get<Customer>().GetAwaiter().GetResult();
            // First throws if the customer has no travel product with this number; if several
            // match, the first in list order is used.
            _product = customer.Products.OfType<TravelProduct>().First(p => p.PolicyNumber == policyNumber);
            // A fresh set of call-to-action items is built for every display model, each wrapping
            // a handler of this class.
            DisplayModel = _detailsViewModelCreator.Create(_product, GetCallToActionViewModelItems());

            // Reported after the model is built, so the diagnostics operation ends only once the
            // details are ready.
            _productDiagnosticsOperationService.ProductOperationEnded(_product, StringResources.AppDynamics.Operations.ProductViewDetailsFormat);
        }

        /// <summary>
        /// Builds three items in order: help, claim and documents. Each pairs a label and icon with
        /// an async command around one of the handlers below.
        /// </summary>
        protected override IList<BaseDetailsCallToActionItemViewModel> GetCallToActionViewModelItems() =>
            new List<BaseDetailsCallToActionItemViewModel>()
            {
                CreateCallToActionItemViewModel(ProductDetailStrings.Help, HelpActionIcon, new Bellalin.Mobile.Application.Support.Async.Command.NonMvvmCrossAsyncCommand(HelpTapped)),
                CreateCallToActionItemViewModel(ProductDetailStrings.Claim, ClaimActionIcon, new Bellalin.Mobile.Application.Support.Async.Command.NonMvvmCrossAsyncCommand(ClaimTapped)),
                CreateCallToActionItemViewModel(ProductDetailStrings.Documents, ViewDocumentsActionIcon, new Bellalin.Mobile.Application.Support.Async.Command.NonMvvmCrossAsyncCommand(PerformDocumentWebJourney))
            };

        /// <summary>
        /// Navigation runs synchronously; the completed task only satisfies the async command
        /// signature.
        /// </summary>
        private Task HelpTapped()
        {
            AnalyticsTracker.ReportUserAction(StringResources.Analytics.Products.Detail.Travel.TravelDetailTags.TravelHelpActionTag);
            SimpleNavigator.NavigateTo<TravelContactUsDetailViewModel>();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Same pattern as the help action: report the tap, navigate, then return an already
        /// completed task.
        /// </summary>
        private Task ClaimTapped()
        {
            AnalyticsTracker.ReportUserAction(StringResources.Analytics.Products.Detail.Travel.TravelDetailTags.TravelMakeClaimActionTag);
            SimpleNavigator.NavigateTo<TravelClaimsViewModel>();
            return Task.CompletedTask;
        }

        private async Task PerformDocumentWebJourney()
        {
            AnalyticsTracker.ReportUserAction(StringResources.Analytics.Products.Detail.Travel.TravelDetailTags.TravelViewDocumentsActionTag);
            // Builds the documents journey from the product chosen in InitializeDisplayModel.
            var uri = await _policyWebJourneyBehavior.GeneratePolicyDocumentsJourney(_product);
            await LaunchInternalBrowser(uri);
        }

        /// <summary>
        /// The view name is ignored, so every survey shown reports the same tag.
        /// </summary>
        public void OnSurveyShown(string viewName) => AnalyticsTracker.ReportUserAction(StringResources.Analytics.Products.Detail.Travel.TravelDetailTags.QualtricsTag);
    }
}
