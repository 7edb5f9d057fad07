/*
 * Handles push-notification events whose EventType is null. Silent pushes that carry a "_msg"
 * entry are turned into a local notification titled with the app name and tracked as received.
 * Clicked pushes are tracked as an interaction, and any metadata is used two ways: the deep link
 * is saved as the app startup reason, unless it is a policy link, and a campaign code is reported.
 * After that, ShowRequiredStartupEvent is published. AttachToBus wires both handlers, and the
 * constructor only stores the collaborators they use.
 */
using System;
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Components.Notifications;
using Bellalin.Mobile.Components.Notifications.Models;
using Bellalin.Mobile.Components.Notifications.Push;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Models.Events.Notifications;
using Bellalin.Mobile.Repositories;
using SolsaVia.Core.Support.Analytics;

namespace SolsaVia.Core.Behaviors.Notifications
{
    public class NotificationEventCampaignBackgroundBehavior : IBackgroundBehavior
    {
        private readonly INotificationGenerator _notificationGenerator;
        private readonly IAppInfo _appInfo;
        private readonly IBasicRepository<AppStartUpData> _appStartUpRepository;
        private readonly IPushTracker _notificationPushTracker;


        private readonly IAppStartTracker _appStartTracker;

        private readonly IEventBusPublisher _eventBusPublisher;

        public NotificationEventCampaignBackgroundBehavior(
            INotificationGenerator notificationGenerator,
            IAppInfo appInfo,
            IBasicRepository<AppStartUpData> startUpRepository,
            IPushTracker pushTracker,
            IAppStartTracker appStartTracker,
            IEventBusPublisher eventBusPublisher)
        {
            _notificationGenerator = notificationGenerator;
            _appInfo = appInfo;
            _appStartUpRepository = startUpRepository;
            _appStartTracker = appStartTracker;
            _eventBusPublisher = eventBusPublisher;
            _notificationPushTracker = pushTracker;
        }

        public void AttachToBus(IEventBus eventBus, Action<IBackgroundBehavior> onDetach)
        {
            // Both subscriptions filter on a null EventType, so this class ignores events that
            // have any EventType set.
            eventBus.Connect<SilentNotificationReceivedEvent>(
                evt => evt.EventType == null,
                ReceivedSilentPushEvent);
            eventBus.Connect<PushNotificationClickedEvent>(
                evt => evt.EventType == null,
                ReceivedNotificationClickedEvent);
        }

        private void ReceivedNotificationClickedEvent(PushNotificationClickedEvent pushNotificationClickedEvent)
        {
            var metadata = pushNotificationClickedEvent.Metadata;
            // Tracking happens before the null check, so a click is recorded even when Metadata is
            // null; in that case the tracker receives null.
            _notificationPushTracker.TrackNotificationInteraction(metadata);
            if (metadata != null)
            {
                UpdateStartUpReason(metadata);
                ReportCampaignEvent(metadata);
            }

            // This is published on every click, with or without metadata, after the startup data
            // update has finished.
            _eventBusPublisher.PublishEvent(new ShowRequiredStartupEvent());
        }

        private void UpdateStartUpReason(IDictionary<string, string> metadata)
        {
            // A missing key leaves uriLink null; ExtractPolicyNumber turns null into an empty
            // input and returns null, so execution continues to the startup update.
            metadata.TryGetValue("deep_link_uri", out var uriLink);
            if (UriPolicyNumberExtractor.ExtractPolicyNumber(uriLink).IsNotNullOrEmpty())
            {
                // Policy clicks are handled by another background behaviour.
                return;
            }

            // A non-empty link that is not a policy link is saved with reason Deeplink. A missing
            // or empty link is saved with reason None and that null or empty URI.
            var modelToUpdate = new AppStartUpData
            {
                AppStartUpUri = uriLink,
                AppStartUpReason =
                    uriLink.IsNotNullOrEmpty() ? AppStartUpReason.Deeplink : AppStartUpReason.None
            };
            // This blocks until the repository update completes, so the stored startup data is
            // written before the caller reports the campaign and publishes
            // ShowRequiredStartupEvent.
            _appStartUpRepository.Update(modelToUpdate).Wait();
        }


        private void ReportCampaignEvent(IDictionary<string, string> payload)
        {
            // Without a "campaign_code" entry, no app-start report is made.
            if (payload.TryGetValue("campaign_code", out var campaignCode))
            {
                _appStartTracker.ReportAppStartFromNotification(campaignCode);
            }
        }

        private void ReceivedSilentPushEvent(SilentNotificationReceivedEvent silentNotificationReceivedEvent)
        {
            var metadata = silentNotificationReceivedEvent.Metadata;
            // Silent pushes that have no metadata or no "_msg" entry are dropped without being
            // shown or tracked.
            if (metadata == null || !metadata.TryGetValue("_msg", out var message))
            {
                return;
            }

            // The whole metadata dictionary becomes the local notification's data.
            SendLocalNotification(_appInfo.AppName, message, metadata);
            _notificationPushTracker.TrackNotificationReceived(metadata);
        }

        private void SendLocalNotification(string title, string message, IDictionary<string, string> data)
        {
            var notification = new LocalNotification
            {
                Title = title,
                Message = message,
                Data = data,
            };

            _notificationGenerator.SendLocalNotification(notification);
        }
    }
}
