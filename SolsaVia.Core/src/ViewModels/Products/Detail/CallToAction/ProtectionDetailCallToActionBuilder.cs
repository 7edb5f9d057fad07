/*
 * Call-to-action builder for protection products that offers view policy details, view documents
 * and a help line, in that order, with a fixed protection help number. Everything else, including
 * the null-URI checks and analytics suffixes, comes from the base builder.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.Behaviors.Web;
using SolsaVia.Core.Services;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Products.Detail.CallToAction
{
    public class ProtectionDetailCallToActionBuilder : BaseProductDetailCallToActionBuilder<ProtectionProduct>
    {
        /// <summary>
        /// This fixed number satisfies the base check that HelpNumber needs a non-null number, as
        /// long as the resource itself is not null. Setting the property has no effect on what is
        /// read.
        /// </summary>
        public override string ProductHelpPhoneNumber => PhoneNumberStrings.ProtectionProductDetailHelpNumber;

        public override IList<ProductDetailActionType> CallToActionTypes => _callToActionTypes;

        private readonly IList<ProductDetailActionType> _callToActionTypes = new List<ProductDetailActionType>
        {
            ProductDetailActionType.ViewPolicyDetails,
            ProductDetailActionType.ViewDocuments,
            ProductDetailActionType.HelpNumber
        };

        public ProtectionDetailCallToActionBuilder(IPolicyWebJourneyBehavior policyWebJourneyBehavior,
                                                IConfirmationDialer confirmationDialer,
                                                IAnalyticsTracker analyticsTracker,
                                                IProductDiagnosticsOperationService productDiagnosticsOperationService,
                                                IWebNavigator webNavigator)
            :base(policyWebJourneyBehavior, confirmationDialer, analyticsTracker,productDiagnosticsOperationService, webNavigator)
        {
            
        }
    }
}
