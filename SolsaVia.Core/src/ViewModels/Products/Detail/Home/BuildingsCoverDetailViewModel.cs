/*
 * Buildings cover detail screen built on the home base class. Four of its analytics tags are
 * swapped for Bellalin Plus counterparts when the product is a Plus variant. After the base class
 * loads the product, it asks the creator for a buildings display model that carries the base
 * class's call-to-action items.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using SolsaVia.Core.Behaviors.Web;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail;
using SolsaVia.Core.ViewModels.Products.Detail.Home;
using AnalyticsProducts = SolsaVia.Core.StringResources.Analytics.Products;

namespace SolsaVia.Core.ViewModels.Products.Detail.Home
{
    public class BuildingsCoverDetailViewModel : BaseHomeDetailViewModel
    {
        #region Overrights

        public override string Title => ProductDetailStrings.BuildingsCover;

        /// <summary>
        /// Each read goes through GetReportingTagForProduct, which dereferences
        /// HomeInsuranceProduct, so the product must be loaded before any tag is read.
        /// </summary>
        protected override string AnalyticsPageTag =>
            GetReportingTagForProduct(AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailBuildingsCoverDetailPageTag, _bellalinPlusTags);

        protected override string AnalyticsHelpTag =>
            GetReportingTagForProduct(AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailBuildingsHelpActionTag, _bellalinPlusTags);

        protected override string AnalyticsClaimTag =>
            GetReportingTagForProduct(AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailBuildingsMakeClaimActionTag, _bellalinPlusTags);

        protected override string AnalyticsDocumentsTag =>
            GetReportingTagForProduct(AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailBuildingsViewDocumentsActionTag, _bellalinPlusTags);

        /// <summary>
        /// The change tag is not mapped, so both Plus and non-Plus products report the same value.
        /// </summary>
        protected override string AnalyticsChangeTag => AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailBuildingsChangePolicyActionTag;

        #endregion


        /// <summary>
        /// Keys are the default buildings tags and values are their Plus variants. Every tag passed
        /// to GetReportingTagForProduct above appears here as a key, so the lookup for a Plus
        /// product finds a match.
        /// </summary>
        private readonly IDictionary<string, string> _bellalinPlusTags = new Dictionary<string, string>
        {
            { AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailBuildingsCoverDetailPageTag, AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailBellalinPlusBuildingsCoverDetailPageTag },
            { AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailBuildingsHelpActionTag, AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailBellalinPlusBuildingsHelpActionTag },
            { AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailBuildingsMakeClaimActionTag, AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailBellalinPlusBuildingsMakeClaimActionTag },
            { AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailBuildingsViewDocumentsActionTag, AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailBellalinPlusBuildingsViewDocumentsActionTag }
        };

        #region Constructor

        public BuildingsCoverDetailViewModel(
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IAnalyticsTracker analyticsTracker,
            IPolicyWebJourneyBehavior policyWebJourneyBehavior,
            IHomeDetailsViewModelCreator detailsViewModelCreator,
            IBasicRepository<Bellalin.Mobile.Models.Customer.Customer> customerRepository,
            IWebNavigator webNavigator)
            : base(webDeepLinkJourneyBehavior, analyticsTracker, policyWebJourneyBehavior, detailsViewModelCreator, customerRepository, webNavigator) { }

        #endregion

        /// <summary>
        /// The base call must come first, so that HomeInsuranceProduct is set before the creator
        /// and the call-to-action items use it. If no customer was found, the creator receives
        /// null.
        /// </summary>
        protected override void InitializeDisplayModel(string policyNumber)
        {
            base.InitializeDisplayModel(policyNumber);
            DisplayModel = DetailsViewModelCreator.CreateBuildings(
                HomeInsuranceProduct,
                GetCallToActionViewModelItems());
        }

    }

}
