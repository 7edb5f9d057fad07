/*
 * Hosts an injected child view model, turns the child's user events into analytics user-action
 * tags, and pops itself with animation when the exit command runs. SetUp must be called before the
 * view uses ExitCommand, because it creates that command, sets up the child and subscribes to the
 * child's events. ViewWillBeCleanedUp removes the subscription again.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Profile.Help;
using SolsaVia.Core.StringResources.Analytics;
using System.Threading.Tasks;

namespace SolsaVia.Core.ViewModels.Profile
{
    public class CantFindAddressViewModel : BaseSolsaViaViewModel
    {
        public CantFindAddressViewModel(ICantFindAddressChildViewModel childViewModel, IAnalyticsTracker analyticsTracker) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
        }

        public ICantFindAddressChildViewModel ChildViewModel { get; }

        /// <summary>
        /// Stays null until SetUp runs.
        /// </summary>
        public IAsyncCommand ExitCommand { get; private set; }

        public void SetUp()
        {
            ExitCommand = new NonMvvmCrossAsyncCommand(OnExit);

            ChildViewModel.SetUp();
            // The handler is attached after the child's own SetUp, so events raised during that
            // call are not reported. Calling SetUp twice would attach it twice and report each tap
            // twice.
            ChildViewModel.UserEvent += ChildViewModelOnUserEvent;
        }

        public override void ViewWillBeCleanedUp()
        {
            // Detached before base cleanup so that the child no longer holds a reference to this
            // view model.
            ChildViewModel.UserEvent -= ChildViewModelOnUserEvent;

            base.ViewWillBeCleanedUp();
        }

        private void ChildViewModelOnUserEvent(object sender, CantFindAddressUserEventType e)
        {
            // Any event value without a case here is ignored.
            switch (e)
            {
                case CantFindAddressUserEventType.UkPhoneNumberTapped:
                    AnalyticsTracker.ReportUserAction(CantFindAddressTags.UkPhoneNumberTappedTag);
                    break;
                case CantFindAddressUserEventType.OverseasPhoneNumberTapped:
                    AnalyticsTracker.ReportUserAction(CantFindAddressTags.OverseasPhoneNumberTappedTag);
                    break;
                case CantFindAddressUserEventType.CallUsTapped:
                    AnalyticsTracker.ReportUserAction(CantFindAddressTags.CallUsTappedTag);
                    break;
            }
        }

        private Task OnExit()
        {
            SimpleNavigator.Pop(animated: true);

            // Pop is not awaited, so the completed task only satisfies the delegate type the async
            // command expects.
            return Task.CompletedTask;
        }
    }
}
