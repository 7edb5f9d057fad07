/*
 * Shows the notification permission step of the MyDrive flow: a header image and enable and
 * don't-allow buttons bound to the base Next and Skip commands. SetUp fills these properties
 * synchronously and returns a completed task, and it must run before the view binds. The Next,
 * Skip and Close overrides each log an analytics action and then defer to the base class. The page
 * tag is reported when the view initialises.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Behaviors.MyDrive.Prerequisites;
using Bellalin.Mobile.Models.MyDrive;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using SolsaVia.Core.Commands.MyDrive;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.MyDrive.Prerequisites
{
    public class NotificationPermissionViewModel : BasePrerequisiteViewModel
    {
        /// <summary>
        /// Relative to the server content base URL; the phone state screen uses the same image
        /// path.
        /// </summary>
        private const string ImageUrl = "shared/mobile/solsavia/mydrive/Phone-Activity-3x.png";
        private readonly ServerConfiguration _serverConfig;

        public NotificationPermissionViewModel(IAnalyticsTracker analyticsTracker,
                                                  IMyDrivePrerequisiteBehavior myDrivePrerequisiteBehavior,
                                                  IMyDrivePrerequisiteCommandCreator myDrivePrerequisiteCommandCreator,
                                                  ServerConfiguration serverConfig) :
            base(analyticsTracker, myDrivePrerequisiteBehavior, myDrivePrerequisiteCommandCreator)
        {
            _serverConfig = serverConfig;
        }

        public ImageData HeaderImage { get; private set; }

        public ElementActionViewModel NextElementAction { get; private set; }

        public ElementActionViewModel SkipElementAction { get; private set; }

        /// <summary>
        /// Identifies this screen to the base class as the notification permission prerequisite.
        /// </summary>
        protected override MyDrivePrerequisite MyDrivePrerequisite => MyDrivePrerequisite.NotificationPermission;

        public Task SetUp()
        {
            // Combines ContentBaseUrl with ImageUrl into an absolute URI for the header image.
            HeaderImage = new ImageData(ImageSource.AbsoluteUrl, UriConcatenator.CreateUri(_serverConfig.ContentBaseUrl, ImageUrl).AbsoluteUri);

            // Enabling is the primary button and declining the tertiary one; both commands come
            // from the base class.
            NextElementAction = new ElementActionViewModel(NextCommand,
                                                           CallToActionStyleType.Primary,
                                                           MyDriveStrings.EnableNotificationsButtonText);

            SkipElementAction = new ElementActionViewModel(SkipCommand,
														   CallToActionStyleType.Tertiary,
                                                           MyDriveStrings.DontAllowButtonText);
            
            // Nothing here is awaited, so the returned task is already complete.
            return Task.CompletedTask;
        }
        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(MyDriveTags.NotificationPermissionPageTag);
        }

        protected override Task Next(string commandParameter)
        {
            // The tap is recorded before the base call, so it is logged regardless of what the
            // base step then does.
            AnalyticsTracker.ReportUserAction(MyDriveTags.NotificationPermissionEnableTapped);
            return base.Next(commandParameter);
        }

        protected override Task Skip(string commandParameter)
        {
            // Recorded ahead of the base skip step.
            AnalyticsTracker.ReportUserAction(MyDriveTags.NotificationPermissionNoThanksTapped);
            return base.Skip(commandParameter);
        }

        protected override Task Close()
        {
            // Recorded ahead of the base close step.
            AnalyticsTracker.ReportUserAction(MyDriveTags.NotificationPermissionCloseTapped);
            return base.Close();
        }
    }
}
