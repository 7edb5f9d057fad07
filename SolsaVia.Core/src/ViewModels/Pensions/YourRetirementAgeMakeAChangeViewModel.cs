/*
 * Hosts the change-retirement-age screen around a child view model that renders the form. SetUp
 * reads the policy numbers from navigation context, builds the exit command, and passes the
 * continue and need-help commands from the command creator to the child. Between
 * ViewIsInitializing and ViewWillBeCleanedUp, the view model listens to the child's UserEvent and
 * turns call-us and submit events into analytics actions.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Pensions;
using SolsaVia.Core.Commands.Pensions;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class YourRetirementAgeMakeAChangeViewModel : BaseSolsaViaViewModel
    {
        readonly IChangeRetirementAgeCommandCreator _commandCreator;

        public IAsyncCommand ExitCommand { get; private set; }
        public IYourRetirementAgeMakeAChangeChildViewModel ChildViewModel { get; }

        public YourRetirementAgeMakeAChangeViewModel(IAnalyticsTracker analyticsTracker, IYourRetirementAgeMakeAChangeChildViewModel childViewModel, IChangeRetirementAgeCommandCreator commandCreator) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
            _commandCreator = commandCreator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(PensionTags.YourRetirementAgeMakeAChangePageTag);
            // Subscribed here and removed in ViewWillBeCleanedUp, so the child holds this handler
            // only while the view is active.
            ChildViewModel.UserEvent += OnChildViewModelUserEvent;
        }

        public override void ViewWillBeCleanedUp()
        {
            // Unsubscribing before the base cleanup mirrors the initialising order, where the base
            // runs first and the subscription follows.
            ChildViewModel.UserEvent -= OnChildViewModelUserEvent;
            base.ViewWillBeCleanedUp();
        }

        public async Task SetUp()
        {
            var navigationData = GetNavigationContext<PolicyNumberNavigationData>();
            // ExitCommand is assigned before the child set-up is awaited. The exit and continue
            // commands take only the plain policy number, while need-help also receives the secure
            // one.
            ExitCommand = _commandCreator.CreateExitCommand(navigationData.PolicyNumber);
            await ChildViewModel.SetUp(navigationData.PolicyNumber, _commandCreator.CreateContinueCommand(navigationData.PolicyNumber), _commandCreator.CreateNeedHelpCommand(navigationData.PolicyNumber, navigationData.SecurePolicyNumber));
        }

        public void OnChildViewModelUserEvent(object sender, YourRetirementAgeMakeAChangeEventArgs e)
        {
            // Event types other than CallUs and Submit match no case and produce no analytics.
            switch (e.Type)
            {
                case YourRetirementAgeMakeAChangeEventType.CallUs:
                    AnalyticsTracker.ReportUserAction(PensionTags.YourRetirementAgeMakeAChangeCallUsTappedActionTag);
                    break;
                case YourRetirementAgeMakeAChangeEventType.Submit:
                    AnalyticsTracker.ReportUserAction(PensionTags.YourRetirementAgeMakeAChangeSubmitTappedActionTag);
                    break;
            }
        }
    }
}
