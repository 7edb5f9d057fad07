/*
 * Shows the detail page for one vehicle on a motor policy. InitializeDisplayModel reads
 * VehicleNavigationData, sets up the base with that policy number, then builds DisplayModel for
 * the given registration through the creator. Most analytics tags are multi-vehicle tags passed
 * through GetReportingTagForProduct with a map to product variants; the change tag is fixed and
 * the replace-vehicle tag is null.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Behaviors.ReplaceVehicle;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Models.Product;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.Behaviors.Web;
using SolsaVia.Core.StringResources.Analytics.Products.Detail.Motor;
using SolsaVia.Core.ViewModels.NavigationData;
using SolsaVia.Core.StringResources;
using Bellalin.Mobile.Application.Support.Diagnostics;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor
{
    public class VehicleDetailViewModel : BaseMotorDetailViewModel
    {
        public override string Title => ViewTitleStrings.MotorVehicleDetailsTitle; 
        /// <summary>
        /// Page, help, claim and documents tags go through _bellalinPlusTags so the product can
        /// swap in its own variant; the change tag is always the multi-vehicle one.
        /// </summary>
        public override string AnalyticsPageTag => GetReportingTagForProduct(MotorDetailTags.MotorDetailMultiVehiclePageTag, _bellalinPlusTags);
        public override string AnalyticsHelpTag => GetReportingTagForProduct(MotorDetailTags.MotorDetailMultiVehicleHelpActionTag, _bellalinPlusTags);
        public override string AnalyticsClaimTag => GetReportingTagForProduct(MotorDetailTags.MotorDetailMultiVehicleMakeClaimActionTag, _bellalinPlusTags);
        public override string AnalyticsDocumentsTag => GetReportingTagForProduct(MotorDetailTags.MotorDetailMultiVehicleViewDocumentsActionTag, _bellalinPlusTags);
        public override string AnalyticsChangeTag => MotorDetailTags.MotorDetailMultiVehicleChangePolicyActionTag;
        public override string AnalyticsReplaceVehicleTag => null;

        /// <summary>
        /// The keys are the four default tags used by the overrides above. Field initializers run
        /// before the base constructor, so the map is ready even if the base reads those overrides
        /// while it is being built.
        /// </summary>
        private readonly IDictionary<string, string> _bellalinPlusTags = new Dictionary<string, string>
        {
            { MotorDetailTags.MotorDetailMultiVehiclePageTag, MotorDetailTags.MotorDetailBellalinPlusMultiVehiclePageTag },
            { MotorDetailTags.MotorDetailMultiVehicleHelpActionTag, MotorDetailTags.MotorDetailBellalinPlusMultiVehicleHelpActionTag },
            { MotorDetailTags.MotorDetailMultiVehicleMakeClaimActionTag, MotorDetailTags.MotorDetailBellalinPlusMultiVehicleMakeClaimActionTag },
            { MotorDetailTags.MotorDetailMultiVehicleViewDocumentsActionTag, MotorDetailTags.MotorDetailBellalinPlusMultiVehicleViewDocumentsActionTag }
        };

        /// <summary>
        /// Takes the same services as the base and passes them all on; it adds no state of its own.
        /// </summary>
        public VehicleDetailViewModel(IAnalyticsTracker analyticsTracker,
            IPolicyWebJourneyBehavior policyWebJourneyBehavior,
            IMotorDetailsViewModelCreator detailsViewModelCreator,
            IReplaceVehicleBehavior replaceVehicleBehavior,
            IBasicRepository<Customer> customerRepository,
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IDiagnosticsTracker diagnosticsTracker,
            IWebNavigator webNavigator)
            : base(analyticsTracker,
                policyWebJourneyBehavior,
                detailsViewModelCreator,
                replaceVehicleBehavior,
                customerRepository,
                webDeepLinkJourneyBehavior, diagnosticsTracker, webNavigator)
        {
        }

        protected override void InitializeDisplayModel(string policyNumber)
        {
            // The policy number comes from the navigation data, and the policyNumber argument is
            // not used.
            var navData = GetNavigationContext<VehicleNavigationData>();
            base.InitializeDisplayModel(navData.PolicyNumber);
            // Assigned after the base step has run, so this vehicle-specific model takes the place
            // of any DisplayModel the base set. GetCallToActionViewModelItems supplies the action
            // items.
            DisplayModel = DetailsViewModelCreator.CreateVehicle(MotorInsuranceProduct, navData.VehicleRegistration,
                GetCallToActionViewModelItems());
        }
    }
}
