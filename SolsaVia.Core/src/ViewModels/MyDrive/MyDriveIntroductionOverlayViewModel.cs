/*
 * Shows an overlay that introduces MyDrive, with a remotely hosted header image and two choices.
 * Learn more reports the tap and then runs the journey-start command from the navigation command
 * creator. Not now only reports the tap. The page-view report and the header image are both set
 * when the view initializes.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx.Overlay;
using SolsaVia.Core.Commands.MyDrive;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.MyDrive
{
    public class MyDriveIntroductionOverlayViewModel : BaseOverlayViewModel
    {
        private const string ImageUrl =
            "shared/mobile/solsavia/mydrive/Pop-up-window-3x.png";

        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IMyDriveNavigationCommandCreator _myDriveNavigationCommandCreator;
        private readonly ServerConfiguration _serverConfiguration;

        public MyDriveIntroductionOverlayViewModel(IMyDriveNavigationCommandCreator myDriveNavigationCommandCreator,
            IAnalyticsTracker analyticsTracker, ServerConfiguration serverConfig)
        {
            _myDriveNavigationCommandCreator = myDriveNavigationCommandCreator;
            _analyticsTracker = analyticsTracker;
            _serverConfiguration = serverConfig;
        }

        /// <summary>
        /// A new command wrapping LearnMore is created on each read of this property, and the same
        /// holds for CancelAction, so two reads return two separate instances.
        /// </summary>
        public override IAsyncCommand PrimaryAction =>
            new NonMvvmCrossAsyncCommand(LearnMore);

        public override IAsyncCommand CancelAction =>
            new NonMvvmCrossAsyncCommand(NotNow);

        public ImageData HeaderImage { get; private set; }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            _analyticsTracker.ReportAppState(MyDriveTags.IntroductionOverlayPageTag);
            // The relative image path is joined to the server's content base URL, so the image
            // follows whatever content host the configuration names; HeaderImage stays null until
            // this runs.
            HeaderImage = new ImageData(ImageSource.RemoteUrl,
                UriConcatenator.CreateUri(_serverConfiguration.ContentBaseUrl, ImageUrl).AbsoluteUri);
        }

        #region Commands

        private async Task LearnMore()
        {
            _analyticsTracker.ReportUserAction(MyDriveTags.IntroductionOverlayLearnMoreTapped);

            // The command is fetched from the creator on every tap rather than kept, and it is
            // awaited, so any exception it throws surfaces through this command.
            var command = _myDriveNavigationCommandCreator.GetMyDriveJourneyStartCommand();
            await command.ExecuteAsync();
        }

        private Task NotNow()
        {
            _analyticsTracker.ReportUserAction(MyDriveTags.IntroductionOverlayNotNowTapped);
            return Task.CompletedTask;
        }

        #endregion
    }
}
