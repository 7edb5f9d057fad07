/*
 * Holds the push notification data key names for the campaign code and the deep link.
 */
namespace SolsaVia.Core.Constants
{
    public static class PushNotificationConstants
    {
        public const string CampaignCodeKey = "campaign_code";

        public const string DeepLinkUriKey = "deep_link_uri";
    }
}
