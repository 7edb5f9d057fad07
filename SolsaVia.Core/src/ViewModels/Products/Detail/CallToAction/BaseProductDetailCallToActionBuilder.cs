/*
 * Turns a product into an ordered list of tap commands for its detail screen, one for each action
 * type the subclass lists in CallToActionTypes. GetCallToActions stores the product and analytics
 * prefix in fields that the commands read only when tapped. If the same builder is reused,
 * commands built earlier act on the most recently passed product. Web actions ask the policy
 * journey behavior for a URI and, when one comes back, report analytics and open it in the app's
 * browser. The help action dials ProductHelpPhoneNumber, and the claim action is left to the
 * subclass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.Behaviors.Web;
using SolsaVia.Core.Services;
using SolsaVia.Core.StringResources.Analytics.Products.Detail;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Products.Detail.CallToAction
{
    public abstract class BaseProductDetailCallToActionBuilder<TProduct> : IProductDetailCallToActionBuilder<TProduct>
        where TProduct : Product
    {
        /// <summary>
        /// Subclasses must supply a non-empty list, which GetCallToActions checks through
        /// Throw.IfNullOrSmall with a minimum of 1. The list order becomes the order of the
        /// returned pairs.
        /// </summary>
        public abstract IList<ProductDetailActionType> CallToActionTypes { get; }
        /// <summary>
        /// Read when the HelpNumber command is built and again when it is tapped, and it must be
        /// non-null when building. Subclasses either override it with a fixed number or rely on a
        /// caller setting it.
        /// </summary>
        public virtual string ProductHelpPhoneNumber { get; set; }
        /// <summary>
        /// Needed only for MakeAClaim: building that action throws InvalidOperationException while
        /// this is null.
        /// </summary>
        public ISimpleNavigator SimpleNavigator { get; set; }
        public ISimplePopupPresenter SimplePopupPresenter { get; set; }
        /// <summary>
        /// Set by each GetCallToActions call and read by the tap handlers instead of being passed
        /// to them.
        /// </summary>
        protected TProduct Product;
        protected string AnalyticsPrefix { get; private set; }

        private readonly IPolicyWebJourneyBehavior _policyWebJourneyBehavior;
        private readonly IConfirmationDialer _confirmationDialer;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IProductDiagnosticsOperationService _productDiagnosticsOperationService;
        private readonly IWebNavigator _webNavigator;

        protected BaseProductDetailCallToActionBuilder(IPolicyWebJourneyBehavior policyWebJourneyBehavior,
                                                       IConfirmationDialer confirmationDialer,
                                                       IAnalyticsTracker analyticsTracker,
                                                       IProductDiagnosticsOperationService productDiagnosticsOperationService,
                                                       IWebNavigator webNavigator)
        {
            _policyWebJourneyBehavior = policyWebJourneyBehavior;
            _confirmationDialer = confirmationDialer;
            _analyticsTracker = analyticsTracker;
            _productDiagnosticsOperationService = productDiagnosticsOperationService;
            _webNavigator = webNavigator;
        }

        /// <summary>
        /// Pairs each listed type with its command, keeping list order: for example,
        /// [ViewPolicyDetails, HelpNumber] yields two pairs in that order. The phone number and
        /// navigator preconditions are checked here, while building, not on tap. A type with no
        /// case in GetCommandForActionType is paired with a null command.
        /// </summary>
        public IList<KeyValuePair<ProductDetailActionType, IAsyncCommand>> GetCallToActions(TProduct product, string analyticsPrefix)
        {
            Throw.IfNull(product, nameof(product));
            Throw.IfNull(analyticsPrefix, nameof(analyticsPrefix));
            Throw.IfNullOrSmall(CallToActionTypes, 1, nameof(CallToActionTypes));

            Product = product;
            AnalyticsPrefix = analyticsPrefix;

            return CallToActionTypes.Select(actionType => new KeyValuePair<ProductDetailActionType, IAsyncCommand>(actionType, GetCommandForActionType(actionType))).ToList();
        }

        /// <summary>
        /// The default claim action does nothing. Subclasses that list MakeAClaim override it.
        /// </summary>
        protected virtual Task MakeAClaimAction() => Task.CompletedTask;

        private IAsyncCommand GetCommandForActionType(ProductDetailActionType actionType)
        {
            IAsyncCommand command = null;

            switch (actionType)
            {
                case ProductDetailActionType.ChangePolicyDetails:
                    command = new NonMvvmCrossAsyncCommand(ChangePolicyTapped);
                    break;
                case ProductDetailActionType.ViewPolicyDetails:
                    command = new NonMvvmCrossAsyncCommand(ViewPolicyTapped);
                    break;
                case ProductDetailActionType.ViewDocuments:
                    command = new NonMvvmCrossAsyncCommand(ViewDocumentsTapped);
                    break;
                case ProductDetailActionType.HelpNumber:
                    // Force a product to provide a phone number, returning a command without one is just silly
                    if (ProductHelpPhoneNumber == null)
                        throw new InvalidOperationException("Please provide a valid phone number");

                    command = new NonMvvmCrossAsyncCommand(PhoneNumberTapped);
                    break;
                case ProductDetailActionType.MakeAClaim:

                    if(SimpleNavigator == null)
                        throw new InvalidOperationException("SimpleNavigator not set to use this action type");

                    command = new NonMvvmCrossAsyncCommand(MakeAClaimAction);
                    break;

            }

            return command;
        }

        /// <summary>
        /// Analytics, the browser and the diagnostics operation run only when the journey behavior
        /// returns a URI, so a null URI makes the tap do nothing visible. Of the three web actions,
        /// only this one starts a diagnostics operation.
        /// </summary>
        private async Task ViewDocumentsTapped()
        {
            var policyDocumentsUri = await _policyWebJourneyBehavior.GeneratePolicyDocumentsJourney(Product);

            if (policyDocumentsUri != null)
            {
                _analyticsTracker.ReportUserAction(AnalyticsPrefix + ProductDetailTags.ProductDetailViewDocumentsSuffixTag);
                LaunchBrowser(policyDocumentsUri);
                _productDiagnosticsOperationService.ProductOperationStarted(Product, StringResources.AppDynamics.Operations.ProductViewDocumentsFormat, true);
            }
        }

        private async Task ChangePolicyTapped()
        {
            var policyDetailsUri = await _policyWebJourneyBehavior.GenerateChangePolicyDetailsJourney(Product);

            if (policyDetailsUri != null)
            {
                _analyticsTracker.ReportUserAction(AnalyticsPrefix + ProductDetailTags.ProductDetailChangePolicySuffixTag);
                LaunchBrowser(policyDetailsUri);
            }
        }

        private async Task ViewPolicyTapped()
        {
            var policyDetailsUri = await _policyWebJourneyBehavior.GenerateViewPolicyDetailsJourney(Product);

            if (policyDetailsUri != null)
            {
                _analyticsTracker.ReportUserAction(AnalyticsPrefix + ProductDetailTags.ProductDetailViewPolicySuffixTag);
                LaunchBrowser(policyDetailsUri);
            }
        }

        private Task PhoneNumberTapped()
        {
            _analyticsTracker.ReportUserAction(AnalyticsPrefix + ProductDetailTags.ProductDetailDialNumberTappedSuffix);
            _confirmationDialer.Dial(new ConfirmationDialerCallModel { PhoneNumber = ProductHelpPhoneNumber });
            return Task.CompletedTask;
        }

        /// <summary>
        /// The URI's absolute form is handed to the web navigator to open inside the app.
        /// </summary>
        private void LaunchBrowser(Uri uri)
        {
            _webNavigator.OpenUrlInternally(uri.AbsoluteUri);
        }
    }
}
