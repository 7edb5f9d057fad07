/*
 * Shared flow for MyDrive prerequisite pages: each subclass names one prerequisite, and this class
 * requests it, listens for the result and moves to the next prerequisite screen. Next hands the
 * request to the prerequisite behavior, with this view model as the listener. When OnRequestResult
 * is called, or when the user skips, the next navigation command for the current prerequisite is
 * fetched and run through the background dispatcher. Close pops the page.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Application.Support.Threading;
using Bellalin.Mobile.Behaviors.MyDrive.Prerequisites;
using Bellalin.Mobile.Models.MyDrive;
using SolsaVia.Core.Commands.MyDrive;

namespace SolsaVia.Core.ViewModels.MyDrive.Prerequisites
{
    public abstract class BasePrerequisiteViewModel : BaseSolsaViaViewModel, IMyDrivePrerequisiteResultListener
    {
        private readonly IMyDrivePrerequisiteBehavior _myDrivePrerequisiteBehavior;
        private readonly IMyDrivePrerequisiteCommandCreator _myDrivePrerequisiteCommandCreator;

        protected BasePrerequisiteViewModel(IAnalyticsTracker analyticsTracker,
            IMyDrivePrerequisiteBehavior myDrivePrerequisiteBehavior,
            IMyDrivePrerequisiteCommandCreator myDrivePrerequisiteCommandCreator) : base(analyticsTracker)
        {
            _myDrivePrerequisiteBehavior = myDrivePrerequisiteBehavior;
            _myDrivePrerequisiteCommandCreator = myDrivePrerequisiteCommandCreator;

            NextCommand = new NonMvvmCrossAsyncCommand<string>(Next);
            SkipCommand = new NonMvvmCrossAsyncCommand<string>(Skip);
        }

        /// <summary>
        /// Marked for property injection and not set by the constructor, so it must be assigned
        /// before Skip or OnRequestResult runs, because both dispatch through it.
        /// </summary>
        [InjectInto]
        public IBackgroundThreadDispatcher BackgroundThreadDispatcher { get; set; }

        public IAsyncCommand CloseCommand =>
            new NonMvvmCrossAsyncCommand(Close);

        protected abstract MyDrivePrerequisite MyDrivePrerequisite { get; }

        protected IAsyncCommand<string> NextCommand { get; }

        protected IAsyncCommand<string> SkipCommand { get; }

        /// <summary>
        /// granted is not read, so the flow moves on to the next prerequisite whether or not the
        /// user allowed it.
        /// </summary>
        public void OnRequestResult(bool granted)
        {
            InvokeNavigateForward();
        }

        private void InvokeNavigateForward()
        {
            // The navigation is dispatched, not awaited, so the caller returns before the next
            // screen is chosen and shown.
            BackgroundThreadDispatcher.Dispatch(NavigateForward);
        }

        private async Task NavigateForward()
        {
            var nextNavigationCommand =
                await _myDrivePrerequisiteCommandCreator.GetNextPrerequisiteNavigationCommand(MyDrivePrerequisite);

            // The command creator picks the next screen from the current prerequisite, and the
            // returned command is run with an empty string as its argument.
            await nextNavigationCommand.ExecuteAsync(string.Empty);
        }

        protected virtual Task Next(string a)
        {
            // Returns without waiting for the user; the result comes back later through
            // OnRequestResult on this instance.
            _myDrivePrerequisiteBehavior.RequestPrerequisite(MyDrivePrerequisite, this);
            return Task.CompletedTask;
        }

        protected virtual Task Skip(string a)
        {
            InvokeNavigateForward();
            return Task.CompletedTask;
        }

        protected virtual Task Close()
        {
            SimpleNavigator.Pop();
            return Task.CompletedTask;
        }
    }
}
