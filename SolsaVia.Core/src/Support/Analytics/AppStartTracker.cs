/*
 * Reports an analytics user action when the app is opened from a notification, attaching the
 * campaign code as context data. Nothing is reported if the session store already holds the same
 * code under the CampaignCode key.
 */
using System;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Analytics.Session;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.Support.Analytics
{
    public class AppStartTracker : IAppStartTracker
    {
        const string CampaignCodeKey = "CampaignCode";

        readonly IAnalyticsTracker _analyticsTracker;
        readonly ISessionDataStore _sessionDataStore;

        public AppStartTracker(IAnalyticsTracker analyticsTracker, ISessionDataStore sessionDataStore)
        {
            _analyticsTracker = analyticsTracker;
            _sessionDataStore = sessionDataStore;
        }

        public void ReportAppStartFromNotification(string campaignCode)
        {
            Bellalin.Mobile.Application.Support.Error.Exception.Throw.IfNullOrEmpty(campaignCode, nameof(campaignCode));

            // The comparison is ordinal, so "ABC" and "abc" count as different and are reported; a
            // missing stored code gives null, which never equals a non-empty code.
            if (!string.Equals(GetStoredCampaignCode(), campaignCode, StringComparison.Ordinal))
            {
                _analyticsTracker.AddContextData(CampaignCodeKey, campaignCode);
                _analyticsTracker.ReportUserAction(PushTags.OpenAppFromNotificationActionTag);
            }
        }

        private string GetStoredCampaignCode()
        {
            // TryGetValue leaves the out value null when the key is absent; a non-string value
            // under the key would make the cast throw.
            _sessionDataStore.Get().TryGetValue(CampaignCodeKey, out var campaignCodeObject);
            return (string)campaignCodeObject;
        }
    }
}
