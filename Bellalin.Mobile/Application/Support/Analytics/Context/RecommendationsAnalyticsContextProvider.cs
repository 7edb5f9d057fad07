using System;
using System.Linq;
using System.Reactive.Disposables;
using Bellalin.Mobile.Application.Support.Analytics.Session;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Context
{
    /// <summary>
    /// The creative ids of the tailored offers (recommendations) last synced for the customer,
    /// comma-separated, until logout. A failed sync keeps the ids of the last good one.
    /// </summary>
    public class RecommendationsAnalyticsContextProvider : IAnalyticsContextProvider
    {
        private const string RecommendationIdSeparator = ",";

        private readonly ISessionDataStore _sessionDataStore;

        public RecommendationsAnalyticsContextProvider(ISessionDataStore sessionDataStore)
        {
            _sessionDataStore = sessionDataStore ?? throw new ArgumentNullException(nameof(sessionDataStore));
        }

        public IDisposable AttachToBus(IEventBus eventBus)
        {
            if (eventBus == null)
            {
                throw new ArgumentNullException(nameof(eventBus));
            }

            return new CompositeDisposable(
                eventBus.Connect<TailoredOfferSyncSuccessEvent>(OnTailoredOffersSynced),
                eventBus.Connect<LogoutSuccessEvent>(OnLogout));
        }

        private void OnTailoredOffersSynced(TailoredOfferSyncSuccessEvent tailoredOfferSyncSuccessEvent)
        {
            var recommendations = tailoredOfferSyncSuccessEvent?.Recommendations;

            var creativeIds = recommendations?
                .Where(recommendation => recommendation != null && !string.IsNullOrEmpty(recommendation.CreativeId))
                .Select(recommendation => recommendation.CreativeId)
                .ToList();

            if (creativeIds == null || creativeIds.Count == 0)
            {
                _sessionDataStore.RemoveData(TagResources.ContextKeys.RecommendationIdsKey);
                return;
            }

            _sessionDataStore.AddData(TagResources.ContextKeys.RecommendationIdsKey, string.Join(RecommendationIdSeparator, creativeIds));
        }

        private void OnLogout(LogoutSuccessEvent logoutSuccessEvent) =>
            _sessionDataStore.RemoveData(TagResources.ContextKeys.RecommendationIdsKey);
    }
}
