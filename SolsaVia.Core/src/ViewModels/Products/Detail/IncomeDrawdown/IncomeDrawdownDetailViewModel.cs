/*
 * Detail screen for an income drawdown pension product. SetUp reads the policy number from the
 * navigation context and loads the customer synchronously. It then finds the matching pension
 * product, ends its diagnostics operation and fills the bindable fund value, transfer value, data
 * state and message. Finally it creates the call-to-action view model and raises change
 * notifications for all properties. As a survey listener, the screen asks the feedback component
 * to evaluate the user whenever it becomes visible, and reports an analytics action when a survey
 * is shown. Each initialisation reports the page state and resets the feedback timer.
 */
using System.Linq;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Behaviors;
using Bellalin.Mobile.Components.Analytics;
using Bellalin.Mobile.Components.UriInvocation;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Support.Products;
using SolsaVia.Core.Behaviors.Web;
using SolsaVia.Core.Services;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using SolsaVia.Core.ViewModels.Products.Detail.CallToAction;
using StringResources = SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Products.Detail.IncomeDrawdown
{
    public class IncomeDrawdownDetailViewModel : BaseSolsaViaViewModel, ISurveyListener
    {
        #region Privates

        private string _policyNumber;
        private string _fundValue;
        private string _transferValue;
        private ProductDataState _dataState;
        private IncomeDrawdownCallToActionViewModel _callToActionViewModel;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IConfirmationDialer _dialer;
        private readonly IProductDataValidator<PensionProduct> _validator;
        private readonly IUriComponent _uriComponent;
        private readonly IPolicyWebJourneyBehavior _policyWebJourneyBehavior;
        private readonly IProductDiagnosticsOperationService _productDiagnosticsOperationService;
        private readonly IUserFeedbackComponent _userFeedbackComponent;
        private string _dataInsufficientMessage;

        #endregion

        #region Properties

        /// <summary>
        /// Each bindable property below is set through SetProperty, which stores the value and
        /// notifies the view when it changes.
        /// </summary>
        public string PolicyNumber
        {
            get => _policyNumber;
            set => SetProperty(ref _policyNumber, value);
        }

        public string FundValue
        {
            get => _fundValue;
            set => SetProperty(ref _fundValue, value);
        }

        public string TransferValue
        {
            get => _transferValue;
            set => SetProperty(ref _transferValue, value);
        }

        public ProductDataState DataState
        {
            get => _dataState;
            set => SetProperty(ref _dataState, value);
        }

        public IncomeDrawdownCallToActionViewModel CallToActionViewModel
        {
            get => _callToActionViewModel;
            set => SetProperty(ref _callToActionViewModel, value);
        }

        public string DataInsufficientMessage
        {
            get => _dataInsufficientMessage;
            set => SetProperty(ref _dataInsufficientMessage, value);
        }

        #endregion

        #region Constructor

        public IncomeDrawdownDetailViewModel(
            IBasicRepository<Customer> customerRepository,
            IAnalyticsTracker analyticsTracker,
            IConfirmationDialer dialer,
            IProductDataValidator<PensionProduct> validator,
            IUriComponent uriComponent,
            IPolicyWebJourneyBehavior policyWebJourneyBehavior,
            IProductDiagnosticsOperationService productDiagnosticsOperationService,
            IUserFeedbackComponent userFeedbackComponent)
            : base(analyticsTracker)
        {
            _customerRepository = customerRepository;
            _dialer = dialer;
            _validator = validator;
            _uriComponent = uriComponent;
            _policyWebJourneyBehavior = policyWebJourneyBehavior;
            _productDiagnosticsOperationService = productDiagnosticsOperationService;
            _userFeedbackComponent = userFeedbackComponent;
        }

        #endregion

        #region ISurveyListener

        /// <summary>
        /// Part of ISurveyListener; the view model passes itself to the feedback component when it
        /// becomes visible.
        /// </summary>
        public void OnSurveyShown(string viewName)
        {
            AnalyticsTracker.ReportUserAction(StringResources.Analytics.Products.Detail.IncomeDrawdown.IncomeDrawdownDetailTags.QualtricsTag);
        }

        #endregion

        public override void ViewIsVisible()
        {
            base.ViewIsVisible();
            // Passes itself as the survey listener, with a fixed view name, each time the view
            // becomes visible.
            _userFeedbackComponent.EvaluateUserForFeedback(this, "ProductDetails");
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(StringResources.Analytics.Products.Detail.IncomeDrawdown.IncomeDrawdownDetailTags.IncomeDrawdownDetailPageTag);

            // Resets the feedback timer each time the view initialises, after the page state has
            // been reported.
            _userFeedbackComponent.ResetTimer();
        }

        /// <summary>
        /// Nothing here guards against failure: a null customer throws NullReferenceException, and
        /// no matching pension product makes First throw.
        /// </summary>
        public void SetUp()
        {
            PolicyNumber = GetNavigationContext<PolicyNumberNavigationData>().PolicyNumber;

            // Blocks the calling thread until the repository task completes.
            var customer = _customerRepository.Get<Customer>().GetAwaiter().GetResult();

            var product = customer.Products.OfType<PensionProduct>().First(p => p.PolicyNumber == PolicyNumber);

            _productDiagnosticsOperationService.ProductOperationEnded(product, StringResources.AppDynamics.Operations.ProductViewDetailsFormat);

            // The data state only decides whether the API failure tag is reported; the displayed
            // values below depend on the fund value instead.
            DataState = _validator.GetDataState(product);

            // This message is built for every state, not only for incomplete data.
            DataInsufficientMessage = string.Format(StringResources.ErrorStrings.IncompleteDataFormat, StringResources.PhoneNumberStrings.IncomeDrawdownNumber);


            if (DataState != ProductDataState.Active)
            {
                AnalyticsTracker.ReportAppState(StringResources.Analytics.Products.Detail.IncomeDrawdown.IncomeDrawdownDetailTags.IncomeDrawdownDetailsApiFailureTag);
            }

            // Here "active" means the product flags a fund value and that value is present; it is
            // independent of DataState.
            var isProductActive = product.HasFundValue && product.FundValue.HasValue;

            // For example, a product with HasFundValue true and FundValue 1200 shows 1200 as a
            // currency string followed by "*". If either condition fails, the product API error
            // text is shown.
            FundValue = isProductActive ?
                $"{product.FundValue.Value.ToCurrencyString()}*" :
                StringResources.ProductStrings.ProductApiError;

            // The null-conditional makes a missing breakdown yield a null transfer value instead
            // of throwing.
            var transferValue = product.TransferValueBreakdown?.TransferValue;

            // The transfer value is shown only when the fund value is shown and the breakdown
            // holds a value; every other case shows Unavailable.
            TransferValue = isProductActive ?
                transferValue.HasValue ?
                    transferValue.Value.ToCurrencyString() :
                    StringResources.ErrorStrings.Unavailable :
                StringResources.ErrorStrings.Unavailable;

            // A new call-to-action view model is created on every SetUp call, using the product
            // just loaded.
            CallToActionViewModel = new IncomeDrawdownCallToActionViewModel(
                _uriComponent,
                _policyWebJourneyBehavior,
                _dialer,
                AnalyticsTracker,
                product);

            // Signals one refresh of every bound property after all the values above have been
            // set.
            RaiseAllPropertiesChanged();
        }
    }
}
