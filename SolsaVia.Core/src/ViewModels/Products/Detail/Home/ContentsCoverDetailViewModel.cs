/*
 * Contents cover detail screen, structured like the buildings screen but using contents analytics
 * tags and building a contents display model. When the product is a Plus variant, the page, help,
 * claim and documents tags resolve through a map to Bellalin Plus tags. The change tag is reported
 * unchanged for both variants.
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
    public class ContentsCoverDetailViewModel : BaseHomeDetailViewModel
    {
        #region Overrights

        public override string Title => ProductDetailStrings.ContentsCover;

        /// <summary>
        /// Resolved on every read through the base lookup, so it is valid only once
        /// HomeInsuranceProduct has been loaded.
        /// </summary>
        protected override string AnalyticsPageTag => GetReportingTagForProduct(AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailContentsCoverDetailPageTag, _bellalinPlusTags);

        protected override string AnalyticsHelpTag => GetReportingTagForProduct(AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailContentsHelpActionTag, _bellalinPlusTags);

        protected override string AnalyticsClaimTag => GetReportingTagForProduct(AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailContentsMakeClaimActionTag, _bellalinPlusTags);

        protected override string AnalyticsDocumentsTag => GetReportingTagForProduct(AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailContentsViewDocumentsActionTag, _bellalinPlusTags);

        /// <summary>
        /// This tag has no Plus counterpart, so it bypasses the lookup.
        /// </summary>
        protected override string AnalyticsChangeTag => AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailContentsChangePolicyActionTag;

        #endregion


        /// <summary>
        /// Each key matches a default tag used above, so a Plus product never reaches a missing
        /// key. A new mapped tag needs its own entry here.
        /// </summary>
        private readonly IDictionary<string, string> _bellalinPlusTags = new Dictionary<string, string>
        {
            { AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailContentsCoverDetailPageTag, AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailBellalinPlusContentsCoverDetailPageTag },
            { AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailContentsHelpActionTag, AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailBellalinPlusContentsHelpActionTag },
            { AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailContentsMakeClaimActionTag, AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailBellalinPlusContentsMakeClaimActionTag },
            { AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailContentsViewDocumentsActionTag, AnalyticsProducts.Detail.Home.HomeDetailTags.HomeDetailBellalinPlusContentsViewDocumentsActionTag }
        };

        #region Constructor

        public ContentsCoverDetailViewModel(
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IAnalyticsTracker analyticsTracker,
            IPolicyWebJourneyBehavior policyWebJourneyBehavior,
            IHomeDetailsViewModelCreator detailsViewModelCreator,
            IBasicRepository<Bellalin.Mobile.Models.Customer.Customer> customerRepository,
            IWebNavigator webNavigator)
            : base(webDeepLinkJourneyBehavior, analyticsTracker, policyWebJourneyBehavior, detailsViewModelCreator, customerRepository, webNavigator)
        { }

        #endregion

        /// <summary>
        /// Runs the base loading first so the creator receives the product that matches the policy
        /// number; if the customer is missing, that product is null.
        /// </summary>
        protected override void InitializeDisplayModel(string policyNumber)
        {
            base.InitializeDisplayModel(policyNumber);
            DisplayModel = DetailsViewModelCreator.CreateContents(
                HomeInsuranceProduct,
                GetCallToActionViewModelItems());
        }
    }
}
