/*
 * Call-to-action builder for motor products offering change policy details, view documents, a help
 * line and make a claim, in that order. The claim action reports analytics and navigates to the
 * motor claims screen with the current product's policy number. Because MakeAClaim is listed,
 * SimpleNavigator must be set before GetCallToActions runs, or building throws
 * InvalidOperationException.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.Behaviors.Web;
using SolsaVia.Core.Services;
using SolsaVia.Core.StringResources.Analytics.Products.Detail;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Claim;

namespace SolsaVia.Core.ViewModels.Products.Detail.CallToAction
{
    public class MotorDetailCallToActionBuilder : BaseProductDetailCallToActionBuilder<MotorProduct>
    {
        /// <summary>
        /// A separate reference is kept because the base tracker field is private. It is the same
        /// instance that is passed to the base constructor.
        /// </summary>
        private readonly IAnalyticsTracker _analyticsTracker;
        public override string ProductHelpPhoneNumber => PhoneNumberStrings.MotorProductManagePolicyNumber;

        public override IList<ProductDetailActionType> CallToActionTypes => _callToActionTypes;

        private readonly IList<ProductDetailActionType> _callToActionTypes = new List<ProductDetailActionType>
        {
            ProductDetailActionType.ChangePolicyDetails,
            ProductDetailActionType.ViewDocuments,
            ProductDetailActionType.HelpNumber,
            ProductDetailActionType.MakeAClaim
        };


        public MotorDetailCallToActionBuilder(IPolicyWebJourneyBehavior policyWebJourneyBehavior,
                                                IConfirmationDialer confirmationDialer,
                                                IAnalyticsTracker analyticsTracker, 
                                                IProductDiagnosticsOperationService productDiagnosticsOperationService,
                                                IWebNavigator webNavigator)
            :base(policyWebJourneyBehavior, confirmationDialer, analyticsTracker, productDiagnosticsOperationService, webNavigator)
        {
            _analyticsTracker = analyticsTracker;
        }

        /// <summary>
        /// Reads Product and AnalyticsPrefix from the most recent GetCallToActions call and encodes
        /// the policy number into a navigation dictionary. It returns a completed task, so the
        /// command ends as soon as navigation is requested.
        /// </summary>
        protected override Task MakeAClaimAction()
        {
            _analyticsTracker.ReportUserAction(AnalyticsPrefix + ProductDetailTags.ProductDetailMakeAClaimTappedSuffix);
            SimpleNavigator.NavigateTo<MotorClaimsViewModel>(new PolicyNumberNavigationData { PolicyNumber = Product.PolicyNumber }.EncodeIntoDictionary());
            return Task.CompletedTask;
        }
    }
}
