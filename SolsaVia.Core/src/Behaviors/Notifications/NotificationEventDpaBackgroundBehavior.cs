/*
 * Handles tapped pushes whose event type equals "DPA2SelfieUnlock", ignoring case, and reports
 * their outcome to analytics. A tapped push goes to the DPA event processor, and the check result
 * it returns picks the analytics tag. Silent pushes of the same type are connected with a filter
 * only, so this class does nothing with them. The processor and the tracker come in through the
 * constructor and are only read afterwards.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Models.Authentication;
using Bellalin.Mobile.Models.Events.Notifications;
using Bellalin.Mobile.Services.Support.Push;
using System;
using System.Threading.Tasks;
using Analytics = SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.Behaviors.Notifications
{
    public class NotificationEventDpaBackgroundBehavior : IBackgroundBehavior
    {
        /// <summary>
        /// Produces the nullable check result for a tapped push, which is the only input to the
        /// analytics choice below.
        /// </summary>
        private readonly IDpaNotificationEventProcessor _dpaNotificationEventProcessor;
        private readonly IAnalyticsTracker _analyticsTracker;

        public NotificationEventDpaBackgroundBehavior(
            IDpaNotificationEventProcessor dpaNotificationEventProcessor,
            IAnalyticsTracker analyticsTracker)
        {
            _dpaNotificationEventProcessor = dpaNotificationEventProcessor;
            _analyticsTracker = analyticsTracker;
        }

        public void AttachToBus(IEventBus eventBus, Action<IBackgroundBehavior> onDetach)
        {
            // A silent push of this type is only filtered here; a tapped one is processed.
            eventBus.Connect<SilentNotificationReceivedEvent>(
                evt => string.Equals(evt.EventType, "DPA2SelfieUnlock",
                    StringComparison.InvariantCultureIgnoreCase));
            // Because case is ignored, "dpa2selfieunlock" is also handled here; the task is
            // discarded, so the bus does not wait for processing or reporting.
            eventBus.Connect<PushNotificationClickedEvent>(
                evt => string.Equals(evt.EventType, "DPA2SelfieUnlock",
                    StringComparison.InvariantCultureIgnoreCase),
                evt => _ = ReceivedNotificationClickedEvent(evt));
        }

        private async Task ReceivedNotificationClickedEvent(PushNotificationClickedEvent pushNotificationClickedEvent)
        {
            // A null result falls through to the default branch and is only logged.
            DpaCheckResult? checkResult = await _dpaNotificationEventProcessor.ProcessPushNotificationEvent(
                pushNotificationClickedEvent);
            // Each recognised result reports exactly one user action; a success gives the
            // successful tag, and any other unrecognised value, like null, is only logged.
            switch (checkResult)
            {
                case DpaCheckResult.VerificationFailed:
                    _analyticsTracker.ReportUserAction(StringResources.Analytics.DpaUnlockTags.PushUnsuccessfulTapped);
                    break;
                case DpaCheckResult.VerificationSucceeded:
                    _analyticsTracker.ReportUserAction(StringResources.Analytics.DpaUnlockTags.PushSuccessfulTapped);
                    break;
                // API failures share the unsuccessful tag with verification failures.
                case DpaCheckResult.VerificationFailedApi:
                    _analyticsTracker.ReportUserAction(StringResources.Analytics.DpaUnlockTags.PushUnsuccessfulTapped);
                    break;
                default:
                    Logger.Log("Check result is null or unsupported.");
                    break;
            }
        }
    }
}
