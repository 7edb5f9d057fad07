/*
 * Hosts the success screen shown after a retirement age change. It reports a page-state event on
 * initialization and listens to its child view model's user events from ViewIsInitializing until
 * ViewWillBeCleanedUp. SetUp reads the policy number from navigation data and, when one is
 * present, creates close commands for both its own ExitCommand and the child.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Pensions;
using SolsaVia.Core.Commands.Pensions;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class YourRetirementAgeMakeAChangeSuccessViewModel : BaseSolsaViaViewModel
    {
        private readonly IChangeRetirementAgeCommandCreator _commandCreator;

        public IAsyncCommand ExitCommand { get; private set; }

        public IYourRetirementAgeMakeAChangeSuccessChildViewModel ChildViewModel { get; }

        public YourRetirementAgeMakeAChangeSuccessViewModel(
            IAnalyticsTracker analyticsTracker,
            IYourRetirementAgeMakeAChangeSuccessChildViewModel childViewModel,
            IChangeRetirementAgeCommandCreator commandCreator) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
            _commandCreator = commandCreator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(PensionTags.YourRetirementAgeMakeAChangeSuccessPageTag);

            // Paired with the removal in ViewWillBeCleanedUp; without that removal the child's
            // event would keep referencing this view model.
            ChildViewModel.UserEvent += OnChildViewModelUserEvent;
        }

        public override void ViewWillBeCleanedUp()
        {
            ChildViewModel.UserEvent -= OnChildViewModelUserEvent;

            base.ViewWillBeCleanedUp();
        }

        public void SetUp()
        {
            var policyNumber = GetNavigationContext<PolicyNumberNavigationData>().PolicyNumber;
            // With no policy number, ExitCommand stays null and the child is never set up.
            if (policyNumber != null)
            {
                ExitCommand = _commandCreator.CreateCloseCommand(policyNumber);

                // A second close command is created for the child rather than sharing the
                // ExitCommand instance.
                ChildViewModel.SetUp(policyNumber, _commandCreator.CreateCloseCommand(policyNumber));
            }
        }

        public void OnChildViewModelUserEvent(object sender, YourRetirementAgeMakeAChangeSuccessEventArgs e)
        {
            // Only CloseTapped is handled, and only to report analytics; other event types are
            // ignored.
            switch (e.EventType)
            {
                case YourRetirementAgeMakeAChangeSuccessEventType.CloseTapped:
                    AnalyticsTracker.ReportUserAction(PensionTags.YourRetirementAgeMakeAChangeSuccessCloseTappedActionTag);
                    break;
            }
        }
    }
}
