/*
 * Builds the FAQ list for replacing the vehicle on a motor policy, and wires each entry's title
 * tap to an analytics report. SetUp reads the policy number from the navigation context, loads the
 * customer, and keeps the motor product with that policy number. Two of the entries carry a pair
 * of link commands. One link starts a diagnostics operation and opens the change-details web
 * journey in the app. The other reports a tag and hands the manage-policy phone number to the
 * confirmation dialer. SetUp must run before any link is tapped, because the browser links read
 * the stored product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Components.UriInvocation;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.ExpandableText;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.ProductComponents;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.Behaviors.Web;
using SolsaVia.Core.Services;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics.Products.Detail.Motor.ReplaceVehicle;
using SolsaVia.Core.StringResources.AppDynamics;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle
{
    public class ReplaceVehicleFaqsViewModel : BaseSolsaViaViewModel
    {
        public IList<ExpandableTextSectionViewModel> FaqSections { get; private set; }

        /// <summary>
        /// Assigned only in SetUp and read by the diagnostics and web-journey steps, so it stays
        /// null until SetUp has run.
        /// </summary>
        private MotorProduct _motorProduct;

        private readonly IUriComponent _uriComponent;
        private readonly IPolicyWebJourneyBehavior _policyWebJourneyBehavior;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IConfirmationDialer _confirmationDialer;
        private readonly IProductDiagnosticsOperationService _productDiagnosticsOperationService;

        public ReplaceVehicleFaqsViewModel(IAnalyticsTracker analyticsTracker,
            IPolicyWebJourneyBehavior policyWebJourneyBehavior,
            IConfirmationDialer confirmationDialer,
            IUriComponent uriComponent,
            IProductDiagnosticsOperationService productDiagnosticsOperationService, 
            IBasicRepository<Customer> customerRepository) 
            : base(analyticsTracker)
        {
            _policyWebJourneyBehavior = policyWebJourneyBehavior;
            _confirmationDialer = confirmationDialer;
            _uriComponent = uriComponent;
            _productDiagnosticsOperationService = productDiagnosticsOperationService;
            _customerRepository = customerRepository;
        }
        
        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
	        AnalyticsTracker.ReportAppState(ReplaceVehicleTags.FaqsPageTag);
        }

        /// <summary>
        /// Blocks on the repository call with GetAwaiter().GetResult() instead of awaiting, so the
        /// caller waits until the customer is loaded.
        /// </summary>
        public void SetUp()
        {
            var policyNumber = GetNavigationContext<PolicyNumberNavigationData>().PolicyNumber;
            var customer = _customerRepository.Get<Customer>().GetAwaiter().GetResult();
            // First throws InvalidOperationException when no motor product has the navigated
            // policy number, so SetUp fails instead of leaving the product unset.
            _motorProduct = customer.Products.OfType<MotorProduct>().First(p => p.PolicyNumber == policyNumber);

            // Builds a single section of eight entries in display order. Only the fourth and
            // seventh entries have link commands.
            FaqSections = new List<ExpandableTextSectionViewModel>
            {
                new ExpandableTextSectionViewModel
                {
                    ExpandableTextItems = new List<ExpandableTextViewModel>
	                {
		                CreateExpandableTextViewModel(ReplaceVehicleFaqStrings.PremiumChangeQuestion,
			                ReplaceVehicleFaqStrings.PremiumChangeAnswer,
			                ReplaceVehicleFaqTags.PremiumChangeQuestionTapped),
						CreateExpandableTextViewModel(ReplaceVehicleFaqStrings.ChangeTakePlaceQuestion,
							ReplaceVehicleFaqStrings.ChangeTakePlaceAnswer,
							ReplaceVehicleFaqTags.ChangeTakePlaceQuestionTapped),
						CreateExpandableTextViewModel(ReplaceVehicleFaqStrings.InsuredOnExistingQuestion,
							ReplaceVehicleFaqStrings.InsuredOnExistingAnswer,
							ReplaceVehicleFaqTags.InsuredOnExistingQuestionTapped),
						CreateChangesToPolicyExpandableTextViewModel(), // Embedded action links inside
						CreateExpandableTextViewModel(ReplaceVehicleFaqStrings.NoRegistrationNumberQuestion,
							ReplaceVehicleFaqStrings.NoRegistrationNumberAnswer,
							ReplaceVehicleFaqTags.NoRegistrationNumberQuestionTapped),
						CreateExpandableTextViewModel(ReplaceVehicleFaqStrings.VehicleLeasedQuestion,
							ReplaceVehicleFaqStrings.VehicleLeasedAnswer,
							ReplaceVehicleFaqTags.VehicleLeasedQuestionTapped),
						CreateModificationsExpandableTextViewModel(), // Embedded action links inside
						CreateExpandableTextViewModel(ReplaceVehicleFaqStrings.PolicyDocumentsAvailableQuestion,
							ReplaceVehicleFaqStrings.PolicyDocumentsAvailableAnswer,
							ReplaceVehicleFaqTags.PolicyDocumentsAvailableQuestionTapped)
	                }
                }
            };
        }

        /// <summary>
        /// Builds this entry like the plain ones, then adds two links keyed by their text. The app
        /// display name opens the change-details journey, and the manage-policy phone number string
        /// dials that number.
        /// </summary>
        private ExpandableTextViewModel CreateChangesToPolicyExpandableTextViewModel()
        {
	        string title = ReplaceVehicleFaqStrings.ChangesToPolicyQuestion;
			string questionTappedTag = ReplaceVehicleFaqTags.ChangesToPolicyQuestionTapped;

			var viewModel = CreateExpandableTextViewModel(title, ReplaceVehicleFaqStrings.ChangesToPolicyAnswer, questionTappedTag);

			var solsaViaCommand = new NonMvvmCrossAsyncCommand(OpenBrowserForChangeDetails);
			var policyNumberCommand = new NonMvvmCrossAsyncCommand(ChangesToPolicyNumberTapped);
			viewModel.LinksWithCommands = new List<KeyValuePair<string, IAsyncCommand>>
			{
				new KeyValuePair<string, IAsyncCommand>(CommonStrings.AppDisplayName, solsaViaCommand),
				new KeyValuePair<string, IAsyncCommand>(PhoneNumberStrings.MotorProductManagePolicyNumber, policyNumberCommand)
			};

			return viewModel;
        }

		/// <summary>
		/// Has the same shape as the changes-to-policy entry and differs only in its strings, tags
		/// and diagnostics operation. Its browser link opens the same change-details journey.
		/// </summary>
		private ExpandableTextViewModel CreateModificationsExpandableTextViewModel()
		{
			string title = ReplaceVehicleFaqStrings.VehicleModificationsQuestion;
			string questionTappedTag = ReplaceVehicleFaqTags.VehicleModificationsQuestionTapped;

			var viewModel = CreateExpandableTextViewModel(title, ReplaceVehicleFaqStrings.VehicleModificationsAnswer, questionTappedTag);

			var solsaViaCommand = new NonMvvmCrossAsyncCommand(OpenBrowserForChangeToModifications);
			var policyNumberCommand = new NonMvvmCrossAsyncCommand(VehicleModificationsNumberTapped);
			viewModel.LinksWithCommands = new List<KeyValuePair<string, IAsyncCommand>>
			{
				new KeyValuePair<string, IAsyncCommand>(CommonStrings.AppDisplayName, solsaViaCommand),
				new KeyValuePair<string, IAsyncCommand>(PhoneNumberStrings.MotorProductManagePolicyNumber, policyNumberCommand)
			};

			return viewModel;
		}

		/// <summary>
		/// Reports the tap and starts the diagnostics operation before awaiting the journey URI, so
		/// both are recorded even if generating or opening the URI fails.
		/// </summary>
		private async Task OpenBrowserForChangeDetails()
		{
			AnalyticsTracker.ReportUserAction(ReplaceVehicleFaqTags.ChangesToPolicySolsaViaTapped);

			StartProductDiagnosticOperation(Operations.MotorMtaFaqsChangeToMyPolicy);
			await OpenChangeDetailsUrl();
		}

		private async Task OpenBrowserForChangeToModifications()
		{
			AnalyticsTracker.ReportUserAction(ReplaceVehicleFaqTags.VehicleModificationsSolsaViaTapped);

			StartProductDiagnosticOperation(Operations.MotorMtaFaqsModifications);
			await OpenChangeDetailsUrl();
		}

		/// <summary>
		/// Both browser links call this with their own operation name; the stored product and the
		/// true flag are passed the same way each time.
		/// </summary>
		private void StartProductDiagnosticOperation(string productOperation)
		{
			_productDiagnosticsOperationService.ProductOperationStarted(_motorProduct, productOperation, true);
		}

		/// <summary>
		/// Awaits the URI that the web-journey behavior generates for the stored product, then
		/// opens it with InvokeUriInternally. Both browser links share this step.
		/// </summary>
		private async Task OpenChangeDetailsUrl()
		{
			var changeDetailsUri = await _policyWebJourneyBehavior.GenerateChangePolicyDetailsJourney(_motorProduct);
			_uriComponent.InvokeUriInternally(changeDetailsUri);
		}

		/// <summary>
		/// Dials the same number as the modifications link; only the analytics tag differs, so the
		/// two taps can be told apart in reports.
		/// </summary>
		private Task ChangesToPolicyNumberTapped()
		{
			var tag = ReplaceVehicleFaqTags.ChangesToPolicyNumberTapped;
			return AttemptCallWithUserAction(PhoneNumberStrings.MotorProductManagePolicyNumber, tag);
		}

		/// <summary>
		/// Mirrors ChangesToPolicyNumberTapped with the modifications tag.
		/// </summary>
		private Task VehicleModificationsNumberTapped()
		{
			var tag = ReplaceVehicleFaqTags.VehicleModificationsNumberTapped;
			return AttemptCallWithUserAction(PhoneNumberStrings.MotorProductManagePolicyNumber, tag);
		}

		/// <summary>
		/// Creates an ExpandableTextViewModel with all handling for tracking when the question is tapped
		/// </summary>
		/// <param name="title">The title to display</param>
		/// <param name="detail">The detail to display when the text is expanded</param>
		/// <param name="questionTappedTag">The analytic tag to be sent when the question is tapped</param>
		/// <returns>The fully-constructed ExpandableTextViewModel</returns>
		private ExpandableTextViewModel CreateExpandableTextViewModel(string title, string detail, string questionTappedTag)
		{
			// The lambda captures this entry's tag, so each title click reports its own question;
			// nothing here tracks whether the entry is expanded.
			var viewModel = new ExpandableTextViewModel
			{
				Title = title,
				Detail = detail,
				TitleClicked = () => QuestionTapped(questionTappedTag)
			};
			
			return viewModel;
		}

		private void QuestionTapped(string tag) => AnalyticsTracker.ReportUserAction(tag);

		/// <summary>
		/// Reports the tag before asking the dialer to call. It returns a completed task because
		/// Dial is called without awaiting, which lets the method fit the async command signature.
		/// </summary>
		private Task AttemptCallWithUserAction(string phoneNumber, string analyticsActionTag)
		{
			AnalyticsTracker.ReportUserAction(analyticsActionTag);
			_confirmationDialer.Dial(new ConfirmationDialerCallModel
			{
				PhoneNumber = phoneNumber
			});

			return Task.CompletedTask;
		}
    }
}
