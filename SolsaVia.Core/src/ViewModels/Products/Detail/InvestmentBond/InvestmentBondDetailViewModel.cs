/*
 * Shows the detail screen for one investment bond policy. SetUp reads the policy number from the
 * navigation context and blocks while it loads the customer. It then picks the matching
 * InvestmentProduct and reports the product-view diagnostics operation as ended. Next it fills the
 * formatted fund and surrender values and the call-to-action commands, and finally raises change
 * notifications for every property. The call-to-action builder gets this view model's popup
 * presenter and navigator before any commands are built. When the view becomes visible, the user
 * is checked for a feedback survey, and the ISurveyListener callback reports analytics if the
 * survey is shown.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Components.Analytics;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using SolsaVia.Core.Services;
using SolsaVia.Core.ViewModels.Products.Detail.CallToAction;
using System.Collections.Generic;
using System.Linq;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Products.Detail.InvestmentBond
{
    public class InvestmentBondDetailViewModel : BaseSolsaViaViewModel, ISurveyListener
    {
        /// <summary>
        /// Action type and command pairs in the order the builder returns them; assigned only in
        /// SetContextualData.
        /// </summary>
        private IList<KeyValuePair<ProductDetailActionType, IAsyncCommand>> _productCallToActions;
        private string _policyNumber;
        private string _fundValue;
        private string _surrenderValue;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IProductDetailCallToActionBuilder<InvestmentProduct> _investmentBondCallToActionBuilder;
        private readonly IProductDiagnosticsOperationService _productDiagnosticsOperationService;
        private readonly IUserFeedbackComponent _userFeedbackComponent;

        public InvestmentBondDetailViewModel(IAnalyticsTracker analyticsTracker,
            IProductDetailCallToActionBuilder<InvestmentProduct> investmentBondDetailCallToActionBuilder,
            IProductDiagnosticsOperationService productDiagnosticsOperationService,
            IBasicRepository<Customer> customerRepository,
            IUserFeedbackComponent userFeedbackComponent)
            : base(analyticsTracker)
        {
            _investmentBondCallToActionBuilder = investmentBondDetailCallToActionBuilder;
            _productDiagnosticsOperationService = productDiagnosticsOperationService;
            _customerRepository = customerRepository;
            _userFeedbackComponent = userFeedbackComponent;
        }

        public IList<KeyValuePair<ProductDetailActionType, IAsyncCommand>> ProductCallToActions
        {
            get => _productCallToActions;
            set
            {
                _productCallToActions = value;
                RaisePropertyChanged(() => ProductCallToActions);
            }
        }

        public string PolicyNumber
        {
            get => _policyNumber;
            set
            {
                _policyNumber = value;
                RaisePropertyChanged(() => PolicyNumber);
            }
        }

        public string FundValue
        {
            get => _fundValue;
            set
            {
                _fundValue = value;
                RaisePropertyChanged(() => FundValue);
            }
        }

        public string SurrenderValue
        {
            get => _surrenderValue;
            set
            {
                _surrenderValue = value;
                RaisePropertyChanged(() => SurrenderValue);
            }
        }

        public override void ViewIsVisible()
        {
            base.ViewIsVisible();

            // Passes this view model as the ISurveyListener, with "ProductDetails" naming the view
            // being evaluated.
            _userFeedbackComponent.EvaluateUserForFeedback(this, "ProductDetails");
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(StringResources.Analytics.Products.Detail.InvestmentBond.InvestmentBondDetailTags.InvestmentBondDetailPageTag);
            // Restarts the feedback component's timer each time the view initializes.
            _userFeedbackComponent.ResetTimer();
        }
        public void SetUp()
        {
            // Assigned before SetContextualData calls GetCallToActions, so the builder works with
            // this view model's presenter and navigator.
            _investmentBondCallToActionBuilder.SimplePopupPresenter = SimplePopupPresenter;
            _investmentBondCallToActionBuilder.SimpleNavigator = SimpleNavigator;

            PolicyNumber = this.GetNavigationContext<PolicyNumberNavigationData>().PolicyNumber;

            // Blocks the calling thread until the repository returns. First throws
            // InvalidOperationException when no investment product carries this policy number.
            var product = _customerRepository.Get<Customer>()
                .GetAwaiter().GetResult().Products
                .OfType<InvestmentProduct>()
                .First(p => p.PolicyNumber == PolicyNumber);

            // Reported only once the product has been found, so a failed lookup above never ends
            // the operation.
            _productDiagnosticsOperationService.ProductOperationEnded(product, StringResources.AppDynamics.Operations.ProductViewDetailsFormat);

            SetContextualData(product);
            // Notifies every property again so all bindings refresh together, even though each
            // setter has already raised its own change.
            RaiseAllPropertiesChanged();
        }
        
        private void SetContextualData(InvestmentProduct product)
        {
            // A missing fund value falls back to the unavailable text. The asterisk is appended in
            // both cases, so a null value shows as the unavailable text followed by "*".
            var fundValue = product.FundValue.HasValue
                ? product.FundValue.Value.ToCurrencyString()
                : CommonStrings.Unavailable;
            FundValue = fundValue + "*";

            // Formatted directly, with no fallback like the fund value has.
            SurrenderValue = product.SurrenderValue.ToCurrencyString();

            ProductCallToActions = _investmentBondCallToActionBuilder.GetCallToActions(product, StringResources.Analytics.Products.Detail.InvestmentBond.InvestmentBondDetailTags.InvestmentBondDetailPageTag);
        }

        public void OnSurveyShown(string viewName)
        {
            // The view name argument is ignored; the same survey tag is always reported.
            AnalyticsTracker.ReportUserAction(StringResources.Analytics.Products.Detail.InvestmentBond.InvestmentBondDetailTags.QualtricsTag);
        }
    }
}
