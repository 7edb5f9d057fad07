/*
 * Call-to-action builder for pension products that offers view policy details and a help line. It
 * fixes only the action list; the help number comes from the base property.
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
    public class PensionDetailCallToActionBuilder : BaseProductDetailCallToActionBuilder<PensionProduct>
    {
        public override IList<ProductDetailActionType> CallToActionTypes => _callToActionTypes;

        /// <summary>
        /// HelpNumber is listed and ProductHelpPhoneNumber is not overridden here. A caller must
        /// therefore assign a non-null number before GetCallToActions, or building throws
        /// InvalidOperationException.
        /// </summary>
        private readonly IList<ProductDetailActionType> _callToActionTypes = new List<ProductDetailActionType>
        {
            ProductDetailActionType.ViewPolicyDetails,
            ProductDetailActionType.HelpNumber
        };

        public PensionDetailCallToActionBuilder(IPolicyWebJourneyBehavior policyWebJourneyBehavior,
                                                        IConfirmationDialer confirmationDialer,
                                                        IAnalyticsTracker analyticsTracker,
                                                        IProductDiagnosticsOperationService productDiagnosticsOperationService,
                                                        IWebNavigator webNavigator)
            :base(policyWebJourneyBehavior, confirmationDialer, analyticsTracker, productDiagnosticsOperationService,  webNavigator)
        {
            
        }
    }
}
