using System.Linq;
using Bellalin.Mobile.Application.Support.Analytics.Session;
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Context
{
    /// <summary>
    /// The creative ids of the tailored offers (recommendations) last synced for the customer,
    /// comma-separated, until logout. A failed sync keeps the ids of the last good one.
    /// </summary>
    public class RecommendationsAnalyticsContextProvider : EventAnalyticsContextProvider<TailoredOfferSyncSuccessEvent>
    {
        private const string RecommendationIdSeparator = ",";

        public RecommendationsAnalyticsContextProvider(ISessionDataStore sessionDataStore)
            : base(sessionDataStore, TagResources.ContextKeys.RecommendationIdsKey)
        {
        }

        protected override void OnEvent(TailoredOfferSyncSuccessEvent tailoredOfferSyncSuccessEvent)
        {
            var creativeIds = tailoredOfferSyncSuccessEvent?.Recommendations?
                .Where(recommendation => recommendation != null && !string.IsNullOrEmpty(recommendation.CreativeId))
                .Select(recommendation => recommendation.CreativeId)
                .ToList();

            if (creativeIds == null || creativeIds.Count == 0)
            {
                RemoveData();
                return;
            }

            SessionDataStore.AddData(TagResources.ContextKeys.RecommendationIdsKey, string.Join(RecommendationIdSeparator, creativeIds));
        }
    }
}
