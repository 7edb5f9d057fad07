/*
 * Builds the commands a MyDrive screen binds to, and runs them against three injected services.
 * The onboarding behavior decides where a journey start lands, the simple navigator handles every
 * page change, and the analytics tracker records the score-explanation tap. Each public Get method
 * wraps a private Perform method in a new NonMvvmCrossAsyncCommand, so every call returns a fresh
 * command. The commands share no state beyond those services, and they need no particular call
 * order.
 */
namespace SolsaVia.Core.Commands.MyDrive
{
    using System.Threading.Tasks;
    using Bellalin.Mobile.Application.Support.Analytics;
    using Bellalin.Mobile.Application.Support.Async.AsyncCommandExtensions;
    using Bellalin.Mobile.Application.Support.Async.Command;
    using Bellalin.Mobile.Application.Support.Extensions;
    using Bellalin.Mobile.Behaviors.MyDrive.Onboarding;
    using Bellalin.Mobile.ViewModels.Navigation;
    using SolsaVia.Core.ViewModels.MyDrive;
    using SolsaVia.Core.ViewModels.MyDrive.Detail;
    using SolsaVia.Core.ViewModels.MyDrive.JourneyDetail;
    using SolsaVia.Core.ViewModels.MyDrive.Onboarding;
    using StringResources.Analytics;

    /// <inheritdoc />
    public class MyDriveNavigationCommandCreator : IMyDriveNavigationCommandCreator
    {
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IMyDriveOnboardingBehavior _onboardingBehavior;
        private readonly ISimpleNavigator _simpleNavigator;

        /// <summary>
        /// Initializes a new instance of the <see cref="MyDriveNavigationCommandCreator" /> class.
        /// </summary>
        /// <param name="onboardingBehavior">The onboarding behavior.</param>
        /// <param name="simpleNavigator">The simple navigator.</param>
        /// <param name="analyticsTracker">The analytics tracker.</param>
        public MyDriveNavigationCommandCreator(
            IMyDriveOnboardingBehavior onboardingBehavior,
            ISimpleNavigator simpleNavigator,
            IAnalyticsTracker analyticsTracker)
        {
            _onboardingBehavior = onboardingBehavior;
            _simpleNavigator = simpleNavigator;
            _analyticsTracker = analyticsTracker;
        }

        /// <inheritdoc />
        public IAsyncCommand<string> GetMyDriveJourneyStartCommand() => 
            new NonMvvmCrossAsyncCommand<string>(PerformMyDriveJourneyStart);

        /// <inheritdoc />
        public IAsyncCommand GetScoreCalculationExplanationCommand() =>
            new NonMvvmCrossAsyncCommand(PerformScoreCalculationTap);

        /// <inheritdoc />
        public IAsyncCommand GetJourneyDetailCommand(string id) =>
            new NonMvvmCrossAsyncCommand(() => PerformJourneyDetailNavigation(id));

        /// <summary>
        /// Performs the my drive journey start task.
        /// </summary>
        /// <param name="_">The one off.</param>
        /// <returns>Task.</returns>
        private async Task PerformMyDriveJourneyStart(string _)
        {
            // The onboarding check is awaited on each run, not cached, so a user who finishes
            // onboarding later goes straight to the overview on the next tap.
            if (await _onboardingBehavior.HasUserCompletedOnboarding())
            {
                _simpleNavigator.NavigateTo<MyDriveOverviewViewModel>();
            }
            else
            {
                _simpleNavigator.NavigateTo<MyDriveOnboardingViewModel>();
            }
        }

        /// <summary>
        /// Performs the score calculation tap task.
        /// </summary>
        /// <returns>Task.</returns>
        private Task PerformScoreCalculationTap()
        {
            // The tap is reported before navigating, so it is recorded whatever the navigator does
            // next.
            _analyticsTracker.ReportUserAction(MyDriveTags.HowMyScoreIsCalculatedTappedTag);
            _simpleNavigator.NavigateTo<MyDriveHowIsMyScoreCalculatedViewModel>();

            // Nothing here awaits anything, so an already completed task is enough to satisfy the
            // command's delegate signature.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Performs the journey detail navigation task.
        /// </summary>
        /// <param name="id">The journey identifier.</param>
        /// <returns>Task.</returns>
        private Task PerformJourneyDetailNavigation(string id)
        {
            // The journey id reaches the detail page only through this JourneyNavigationData,
            // turned into a dictionary by EncodeIntoDictionary and passed to NavigateTo as its
            // parameters.
            var data = new JourneyNavigationData
            {
                Id = id
            };
            var navigationDictionary = data.EncodeIntoDictionary();
            _simpleNavigator.NavigateTo<JourneyDetailViewModel>(navigationDictionary);

            return Task.CompletedTask;
        }
    }
}
