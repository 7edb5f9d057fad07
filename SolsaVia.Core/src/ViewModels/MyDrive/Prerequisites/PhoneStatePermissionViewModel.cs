/*
 * Shows the phone state permission step of the MyDrive flow: a header image and allow and
 * don't-allow buttons wired to the base Next and Skip commands. SetUp is synchronous and must run
 * before the view binds, since the image and buttons are null until then. The Next, Skip and Close
 * overrides each record an analytics action before calling the base implementation. The page tag
 * is reported on view initialisation.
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
    public class PhoneStatePermissionViewModel : BasePrerequisiteViewModel
    {
        /// <summary>
        /// Same relative image path as the notification permission screen; SetUp joins it to
        /// ContentBaseUrl.
        /// </summary>
        private const string ImageUrl = "shared/mobile/solsavia/mydrive/Phone-Activity-3x.png";
        private readonly ServerConfiguration _serverConfig;

        public PhoneStatePermissionViewModel(IAnalyticsTracker analyticsTracker,
                                             IMyDrivePrerequisiteBehavior myDrivePrerequisiteBehavior,
                                             IMyDrivePrerequisiteCommandCreator myDrivePrerequisiteCommandCreator,
                                             ServerConfiguration serverConfig) :
            base(analyticsTracker, myDrivePrerequisiteBehavior, myDrivePrerequisiteCommandCreator)
        {
            _serverConfig = serverConfig;
        }

        /// <summary>
        /// Identifies this screen to the base class as the phone state prerequisite.
        /// </summary>
        protected override MyDrivePrerequisite MyDrivePrerequisite => MyDrivePrerequisite.PhoneState;

        public ImageData HeaderImage { get; private set; }

        public ElementActionViewModel NextElementAction { get; private set; }

        public ElementActionViewModel SkipElementAction { get; private set; }

        public void SetUp()
        {
            // Builds the absolute image URI from the configured content base URL.
            HeaderImage = new ImageData(ImageSource.AbsoluteUrl, UriConcatenator.CreateUri(_serverConfig.ContentBaseUrl, ImageUrl).AbsoluteUri);

            // The allow button is primary and the decline button tertiary; both commands come from
            // the base class.
            NextElementAction = new ElementActionViewModel(NextCommand,
                                                           CallToActionStyleType.Primary,
                                                           MyDriveStrings.AllowPhoneActivityButtonText);

            SkipElementAction = new ElementActionViewModel(SkipCommand,
														   CallToActionStyleType.Tertiary,
                                                           MyDriveStrings.DontAllowButtonText);
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(MyDriveTags.PhoneStatePermissionPageTag);
        }

        protected override Task Next(string commandParameter)
        {
            // The tap is logged before the base step runs, so it is recorded whatever that step
            // does.
            AnalyticsTracker.ReportUserAction(MyDriveTags.PhoneStatePermissionEnableTapped);
            return base.Next(commandParameter);
        }

        protected override Task Skip(string commandParameter)
        {
            // Logged ahead of the base skip step.
            AnalyticsTracker.ReportUserAction(MyDriveTags.PhoneStatePermissionNoThanksTapped);
            return base.Skip(commandParameter);
        }

        protected override Task Close()
        {
            // Logged ahead of the base close step.
            AnalyticsTracker.ReportUserAction(MyDriveTags.PhoneStatePermissionCloseTapped);
            return base.Close();
        }
    }
}
