/*
 * Turns the offer recommendation chosen in navigation into display data for the offer buffer
 * screen, and reports one analytics page tag for it. SetUp does all the work. It looks up the
 * recommendation by creative id, then loads the new business offers and waits for them. If that
 * load fails, it swaps in a copy of the recommendation with updated tags. It then sends the page
 * tag and builds DisplayData from the mapper. The static map supplies a page tag by product type
 * when the recommendation has none of its own.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.NewBusiness;
using Bellalin.Mobile.Models.NewBusinessOffers;
using Bellalin.Mobile.Models.Recommendations;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.Offers.Buffer;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Offers
{
    public class OfferBufferViewModel : BaseSolsaViaViewModel
    {
        private IList<BaseDisplayData> _displayData;

        private readonly INewBusinessOffersBehavior _newBusinessOffersBehavior;
        private readonly IOfferBufferDisplayDataMapper _offerBufferDisplayDataMapper;

        /// <summary>
        /// Bindable list; the private setter raises a change notification, so the list is only
        /// replaced whole by SetUp.
        /// </summary>
        public IList<BaseDisplayData> DisplayData
        {
            get => _displayData;
            private set
            {
                _displayData = value;
                RaisePropertyChanged(() => DisplayData);
            }
        }

        /// <summary>
        /// Fallback page tags keyed by the recommendation context's ProductType; keys use the
        /// default case-sensitive comparer, so "Critical_Illness" matches but "critical_illness"
        /// finds no tag.
        /// </summary>
        private static readonly IDictionary<string, string> AnalyticsPageTags = new Dictionary<string, string>
        {
            {"Car", OfferTags.OfferBufferCarPageTag},
            {"MultiCar", OfferTags.OfferBufferMultiCarPageTag},
            {"Home", OfferTags.OfferBufferHomePageTag},
            {"Health", OfferTags.OfferBufferHealthPageTag},
            {"Life", OfferTags.OfferBufferLifePageTag},
            {"Travel", OfferTags.OfferBufferTravelPageTag},
            {"Critical_Illness", OfferTags.OfferBufferCriticalIllnessPageTag},
            {"Free_Parent_Life", OfferTags.OfferBufferFreeParentLifePageTag},
            {"Van", OfferTags.OfferBufferVanPageTag},
            {"Norravo", OfferTags.OfferBufferNorravoPageTag}
        };

        public OfferBufferViewModel(IAnalyticsTracker analyticsTracker,
            INewBusinessOffersBehavior newBusinessOffersBehavior,
            IOfferBufferDisplayDataMapper offerBufferDisplayDataMapper) : base(analyticsTracker)
        {
            _newBusinessOffersBehavior = newBusinessOffersBehavior;
            _offerBufferDisplayDataMapper = offerBufferDisplayDataMapper;
        }

        /// <summary>
        /// Must run after navigation, because it reads RecommendationNavigationData from the
        /// navigation context; the recommendation is fetched before the offers load, and only the
        /// tags, not the lookup, depend on the load result.
        /// </summary>
        public void SetUp()
        {
            var navigationData = GetNavigationContext<RecommendationNavigationData>();
            var recommendation = _newBusinessOffersBehavior.GetOfferForIdentifier(navigationData.CreativeId);

            // Blocks the calling thread until the offers task completes, because the status is
            // needed before tags and display data are produced.
            var offersResult = _newBusinessOffersBehavior.GetNewBusinessOffers().GetAwaiter().GetResult();

            // Only a Failure status changes the recommendation; any other status keeps the one
            // looked up by creative id.
            if (offersResult.Status == NewBusinessOffersRetrievalState.Failure)
            {
                recommendation = SolsaVia.Core.ValueConverter.RecommendationAnalyticTagsIfaConverter.GetRecommendationWithUpdatedTags(recommendation);
            }

            SendAnalyticsPageTag(recommendation);
            // Display data is built from the same recommendation whose tag was just reported,
            // including the updated-tag copy after a failed load.
            DisplayData = _offerBufferDisplayDataMapper.GetDisplayData(recommendation, true);
        }

        private void SendAnalyticsPageTag(Recommendation recommendation)
        {
            // The recommendation's own PageTag wins; the product-type map is used only when it is
            // null or empty, and if the product type is not in the map, no page tag is sent.
            if (recommendation.PageTag.IsNotNullOrEmpty())
            {
                AnalyticsTracker.ReportAppState(recommendation.PageTag);
            }
            else if (AnalyticsPageTags.TryGetValue(recommendation.Context.ProductType, out var pageTag))
            {
                AnalyticsTracker.ReportAppState(pageTag);
            }
        }
    }
}
