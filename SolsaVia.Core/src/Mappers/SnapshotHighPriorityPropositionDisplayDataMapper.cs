/*
 * Produces the pension snapshot card for the high-priority dashboard list: an animated large
 * action element whose tap reports analytics and then opens the snapshot screen as a modal through
 * the navigator. The card is built fresh on each GetDisplayData call with priority tier 825, and
 * nothing is fetched or awaited.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.HighPriorityPropositions;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Pensions.Snapshot;

namespace SolsaVia.Core.Mappers
{
    public class SnapshotHighPriorityPropositionDisplayDataMapper : IHighPriorityPropositionDisplayDataMapper
    {
        /// <summary>
        /// Passed as the animation name to ElementAnimationViewModel in GetDisplayData.
        /// </summary>
        private const string SnapshotCardAnimationName = "SnapshotCardAnimation.json";
        /// <summary>
        /// Passed as the last constructor argument of the large action element.
        /// </summary>
        private const string SnapshotCardDataContext = "ElementLargeActionSnapshot";

        public SnapshotHighPriorityPropositionDisplayDataMapper(ISimpleNavigator simpleNavigator, IAnalyticsTracker analyticsTracker)
        {
            _simpleNavigator = simpleNavigator;
            _analyticsTracker = analyticsTracker;
        }

        /// <summary>
        /// Builds the pension snapshot card synchronously and wraps it in a completed task to fit
        /// the async mapper interface.
        /// </summary>
        public Task<CardDisplayData> GetDisplayData()
        {
            var animation = new ElementAnimationViewModel(SnapshotCardAnimationName, true);
            // The auto-resetting command wraps NavigationCommand, which returns an already
            // completed task, so each run ends as soon as the modal is requested.
            var viewModel = new ElementLargeActionWithAnimationViewModel(
                SnapshotStrings.YourPensionSnapshot,
                SnapshotStrings.SnapshotCardSummary,
                animation,
                new NonMvvmCrossAutoResettingAsyncCommand(NavigationCommand),
                SnapshotCardDataContext);

            // Unlike the driving card, no Tag is set here, so Tag keeps its default value.
            var displayData = new CardDisplayData
            {
                Elements = new List<ElementViewModel> {viewModel},
                Tier = new DisplayDataPriority { Tier = 825 }
            };

            return Task.FromResult(displayData);
        }
        #region Private Implementation

        /// <summary>
        /// Opens the snapshot as a modal and reports the tap first; it completes without waiting
        /// for the navigation.
        /// </summary>
        private Task NavigationCommand()
        {
            // The tap is reported before navigation, so it is logged even if opening the modal
            // fails.
            _analyticsTracker.ReportUserAction(StringResources.Analytics.SnapshotTags.SnapshotTappedActionTag);
            _simpleNavigator.NavigateToModal<SnapshotViewModel>();

            return Task.CompletedTask;
        }

        #endregion

        #region Fields

        private readonly ISimpleNavigator _simpleNavigator;
        private readonly IAnalyticsTracker _analyticsTracker;

        #endregion
    }
}
