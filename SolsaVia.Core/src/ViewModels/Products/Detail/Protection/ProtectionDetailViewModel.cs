/*
 * Shows the details of one protection policy and takes part in the user feedback survey flow.
 * SetUp takes the policy number from PolicyNumberNavigationData and finds the matching
 * ProtectionProduct on the customer loaded from the repository. It then ends the view-details
 * diagnostics operation, reports the page state, formats sum assured, premium, cover type and end
 * date as strings, and asks the call-to-action builder for the action list. The lifecycle
 * overrides reset the feedback timer when the view initializes and ask the feedback component to
 * evaluate the user once the view is visible. When a survey is shown, OnSurveyShown reports it as
 * a user action.
 */
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Components.Analytics;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using SolsaVia.Core.Services;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ValueConverter;
using SolsaVia.Core.ViewModels.Products.Detail.CallToAction;

namespace SolsaVia.Core.ViewModels.Products.Detail.Protection
{
    public class ProtectionDetailViewModel : BaseSolsaViaViewModel, ISurveyListener
    {
        /// <summary>
        /// Each pair links an action type to its command, as produced by the protection
        /// call-to-action builder in SetUp.
        /// </summary>
        private IList<KeyValuePair<ProductDetailActionType, IAsyncCommand>> _productCallToActions;
        public IList<KeyValuePair<ProductDetailActionType, IAsyncCommand>> ProductCallToActions
        {
            get
            {
                return _productCallToActions;
            }
            set
            {
                _productCallToActions = value;
                RaisePropertyChanged(() => ProductCallToActions);
            }
        }

        private string _policyNumber;
        /// <summary>
        /// Setting PolicyNumber also writes _policyNumber, which the product lookup in SetUp
        /// compares against.
        /// </summary>
        public string PolicyNumber
        {
            get
            {
                return _policyNumber;
            }
            set
            {
                _policyNumber = value;
                RaisePropertyChanged(() => PolicyNumber);
            }
        }

        private string _sumAssured;
        public string SumAssured
        {
            get
            {
                return _sumAssured;
            }
            set
            {
                _sumAssured = value;
                RaisePropertyChanged(() => SumAssured);
            }
        }

        private string _premium;
        public string Premium
        {
            get
            {
                return _premium;
            }
            set
            {
                _premium = value;
                RaisePropertyChanged(() => Premium);
            }
        }

        private string _cover;
        public string Cover
        {
            get
            {
                return _cover;
            }
            set
            {
                _cover = value;
                RaisePropertyChanged(() => Cover);
            }
        }

        private string _expires;
        public string Expires
        {
            get
            {
                return _expires;
            }
            set
            {
                _expires = value;
                RaisePropertyChanged(() => Expires);
            }
        }
        
        private readonly IBasicRepository<Bellalin.Mobile.Models.Customer.Customer> _customerRepository;
        private readonly IProductDetailCallToActionBuilder<ProtectionProduct> _protectionDetailCallToActionBuilder;
        private readonly IProductDiagnosticsOperationService _productDiagnosticsOperationService;
        private readonly IWebNavigator _webNavigator;
        private readonly IUserFeedbackComponent _userFeedbackComponent;

        public ProtectionDetailViewModel(IBasicRepository<Bellalin.Mobile.Models.Customer.Customer> customerRepository, IAnalyticsTracker analyticsTracker,
            IProductDetailCallToActionBuilder<ProtectionProduct> protectionDetailCallToActionBuilder, IProductDiagnosticsOperationService productDiagnosticsOperationService,
            IWebNavigator webNavigator, IUserFeedbackComponent userFeedbackComponent)
            : base(analyticsTracker)
        {
            _customerRepository = customerRepository;
            _protectionDetailCallToActionBuilder = protectionDetailCallToActionBuilder;
            _productDiagnosticsOperationService = productDiagnosticsOperationService;
            _webNavigator = webNavigator;
            _userFeedbackComponent = userFeedbackComponent;
        }

        public override void ViewIsVisible()
        {
            base.ViewIsVisible();
            // Passes this view model as the survey listener, with the fixed view name
            // "ProductDetails", so the feedback component can call OnSurveyShown back.
            _userFeedbackComponent.EvaluateUserForFeedback(this, "ProductDetails");
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            // The feedback timer restarts each time the view initializes, before the view becomes
            // visible and the user is evaluated.
            _userFeedbackComponent.ResetTimer();
        }

        public void SetUp()
        {
            // Presenter and navigator are set on the builder before GetCallToActions, so the
            // commands it creates can show popups and navigate from this screen.
            _protectionDetailCallToActionBuilder.SimplePopupPresenter = SimplePopupPresenter;
            _protectionDetailCallToActionBuilder.SimpleNavigator = SimpleNavigator;

            // Blocks the calling thread until the repository task completes, keeping SetUp
            // synchronous.
            Bellalin.Mobile.Models.Customer.Customer customer = _customerRepository.Get<Bellalin.Mobile.Models.Customer.Customer>().GetAwaiter().GetResult();
            // Must run before the lookup below, because the lookup's lambda reads _policyNumber,
            // which this setter fills. In the other order it would search with the previous value.
            PolicyNumber = GetNavigationContext<PolicyNumberNavigationData>().PolicyNumber;
            // First throws InvalidOperationException when no protection product carries this
            // policy number.
            ProtectionProduct product = customer.Products.OfType<ProtectionProduct>().First(p => p.PolicyNumber == _policyNumber);
            // Closes the diagnostics operation for viewing product details once the product has
            // been found.
            _productDiagnosticsOperationService.ProductOperationEnded(product, StringResources.AppDynamics.Operations.ProductViewDetailsFormat);

            AnalyticsTracker.ReportAppState(StringResources.Analytics.Products.Detail.Protection.ProtectionDetailTags.ProtectionLifeDetailPageTag);

            // A missing sum assured shows the product API error text rather than a blank amount.
            SumAssured = product.SumAssured.HasValue ? product.SumAssured.Value.ToCurrencyString() : ProductStrings.ProductApiError;
            // The premium converter gets the product type along with the premium amount.
            Premium = PremiumValueConverter.GetPremiumTextWithFrequencyPerTimePeriod(product.Premium, product.ProductType);
            Cover = GetCoverText(product);
            Expires = product.EndDate.GetProductFormattedDate();

            // Passes the same page tag reported above, so actions are tagged against this page.
            ProductCallToActions = _protectionDetailCallToActionBuilder.GetCallToActions(product, StringResources.Analytics.Products.Detail.Protection.ProtectionDetailTags.ProtectionLifeDetailPageTag);

            // Notifies bindings of all properties once more after every field has been set.
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Maps the cover type to display text. Decreasing and Level each have their own string,
        /// and any other value gives an empty string, so the field shows nothing.
        /// </summary>
        private static string GetCoverText(ProtectionProduct product)
        {
            string coverText;
            switch (product.CoverType)
            {
                case ProtectionCoverType.Decreasing:
                    coverText = ProductStrings.DecreasingCover;
                    break;
                case ProtectionCoverType.Level:
                    coverText = ProductStrings.LevelCover;
                    break;
                default:
                    coverText = string.Empty;
                    break;
            }

            return coverText;
        }

        public void OnSurveyShown(string viewName)
        {
            // The viewName argument is not used; the same tag is reported whichever view showed
            // the survey.
            AnalyticsTracker.ReportUserAction(StringResources.Analytics.Products.Detail.Protection.ProtectionDetailTags.ProtectionQualtricsTag);
        }
    }
}
