/*
 * Backs the communication-centre screen. Each time the view becomes visible it loads display items
 * from the display-data behaviour and exposes them with a flag saying whether any exist. An
 * analytics page tag, empty or non-empty, is reported only once per view model instance. The exit
 * command returns to the home view, reusing one already on the navigation stack or creating a new
 * one.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.ViewModels.DisplayData;
using SolsaVia.Core.Behaviors.CommunicationCenter;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.CommunicationCenter
{
    public class CommunicationCenterViewModel : BaseSolsaViaViewModel
    {
        private IList<BaseDisplayData> _displayData;
        private bool _hasMessages;
        /// <summary>
        /// Set after the first page tag is sent, so later visibility refreshes do not report again.
        /// </summary>
        private bool _hasReportedAppState;

        private readonly ICommunicationCenterDisplayDataBehavior _communicationCenterDisplayDataBehavior;

        public IList<BaseDisplayData> DisplayData
        {
            get => _displayData;
            private set
            {
                _displayData = value;
                RaisePropertyChanged(() => DisplayData);
            }
        }

        public bool HasMessages
        {
            get => _hasMessages;
            private set
            {
                _hasMessages = value;
                RaisePropertyChanged(() => HasMessages);
            }
        }

        public IAsyncCommand ExitCommand => new NonMvvmCrossAsyncCommand(OnExitTapped);

        public CommunicationCenterViewModel(IAnalyticsTracker analyticsTracker, 
            ICommunicationCenterDisplayDataBehavior communicationCenterDisplayDataBehavior) 
            : base(analyticsTracker)
        {
            _communicationCenterDisplayDataBehavior = communicationCenterDisplayDataBehavior;
        }

        public override void ViewIsVisible()
        {
            base.ViewIsVisible();
            // The refresh is started but not awaited, so ViewIsVisible returns before the data
            // arrives and the properties update later.
            RefreshDisplayData().ConfigureAwait(false);
        }

        private async Task RefreshDisplayData()
        {
            // DisplayData is replaced as a whole, raising one property change, rather than being
            // edited in place.
            DisplayData = await _communicationCenterDisplayDataBehavior.GetDisplayData();
            // A null or empty result both give HasMessages false.
            HasMessages = DisplayData.IsNotNullOrEmpty();
            // The empty or non-empty choice is fixed by the first load. If messages arrive on a
            // later visit, no new tag is sent.
            if (!_hasReportedAppState)
            {
                SendAnalyticsPageTag();
            }
        }

        private void SendAnalyticsPageTag()
        {
            // Reads the backing field that was just set through DisplayData, so it sees the
            // freshly loaded list.
            string tag = _displayData.IsNullOrEmpty()
                ? CommunicationCenterTags.MessageCenterEmptyPageTag
                : CommunicationCenterTags.MessageCenterPageTag;
            AnalyticsTracker.ReportAppState(tag);
            _hasReportedAppState = true;
        }

        private Task OnExitTapped()
        {
            SimpleNavigator.NavigateBackToOrNew<HomeViewModel>();
            return Task.CompletedTask;
        }
    }
}
