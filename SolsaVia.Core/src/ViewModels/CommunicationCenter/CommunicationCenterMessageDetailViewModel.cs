/*
 * Loads one communication-center message for its detail page. The message id comes from the
 * navigation context, and the message is marked as read and then fetched. Its tag is reported to
 * analytics as a page tag, and the message is mapped into bindable display data.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Behaviors.CommunicationCenter;
using Bellalin.Mobile.ViewModels.DisplayData.CommunicationCenter;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.CommunicationCenter
{
    public class CommunicationCenterMessageDetailViewModel : BaseSolsaViaViewModel
    {
        private CommunicationCenterMessageDisplayData _displayData;

        public CommunicationCenterMessageDisplayData DisplayData
        {
            get => _displayData;
            // The private setter goes through SetProperty, so the view is notified when SetUp
            // assigns the mapped data.
            private set => SetProperty(ref _displayData, value);
        }

        private readonly ICommunicationCenterRetrievalBehavior _retrievalBehavior;
        private readonly ICommunicationCenterFeedbackBehavior _feedbackBehavior;
        private readonly ICommunicationCenterMessageDisplayDataMapper _displayDataMapper;

        public CommunicationCenterMessageDetailViewModel
        (
            IAnalyticsTracker analyticsTracker,
            ICommunicationCenterRetrievalBehavior retrievalBehavior,
            ICommunicationCenterFeedbackBehavior feedbackBehavior,
            ICommunicationCenterMessageDisplayDataMapper displayDataMapper
        ) : base(analyticsTracker)
        {
            _retrievalBehavior = retrievalBehavior;
            _feedbackBehavior = feedbackBehavior;
            _displayDataMapper = displayDataMapper;
        }

        /// <summary>
        /// Marking as read is awaited before retrieval, so a failure there stops SetUp before the
        /// message is fetched or shown.
        /// </summary>
        public async Task SetUp()
        {
            string messageId = GetNavigationContext<MessageNavigationData>().MessageId;

            await _feedbackBehavior.SetMessageAsRead(messageId);

            var message = await _retrievalBehavior.GetMessage(messageId);

            // Analytics is reported before DisplayData is assigned, so the page state is recorded
            // even if mapping throws.
            AnalyticsTracker.ReportAppState(
                string.Format(CommunicationCenterTags.MessageCenterPrefixPageTagFormat,message.Tag));
            DisplayData = _displayDataMapper.GetDisplayData(message);
        }
    }
}
