/*
 * Shows the fitness tracking permission step of the MyDrive prerequisite flow: a header image and
 * two buttons bound to the base class's Next and Skip commands. SetUp must run before the view
 * binds, since the image and button properties stay null until it does. The Next, Skip and Close
 * overrides each record a user action in analytics and then hand off to the base implementation.
 * The page tag is reported when the view initialises.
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
    public class FitnessTrackingPermissionViewModel : BasePrerequisiteViewModel
    {
        /// <summary>
        /// Relative to the server content base URL; SetUp turns it into an absolute URI.
        /// </summary>
        private const string ImageUrl = "shared/mobile/solsavia/mydrive/Motion-activity-3x.png";
        private readonly ServerConfiguration _serverConfig;

        public FitnessTrackingPermissionViewModel(IAnalyticsTracker analyticsTracker,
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
        /// Identifies this screen to the base class as the fitness tracking prerequisite.
        /// </summary>
        protected override MyDrivePrerequisite MyDrivePrerequisite => MyDrivePrerequisite.FitnessTracking;

        public void SetUp()
        {
            // Joins ContentBaseUrl and ImageUrl and passes the absolute URI string as an
            // absolute-URL image source.
            HeaderImage = new ImageData(ImageSource.AbsoluteUrl, UriConcatenator.CreateUri(_serverConfig.ContentBaseUrl,
                                                                                           ImageUrl).AbsoluteUri);
            
            // NextCommand and SkipCommand come from the base class. This screen only chooses their
            // styles and labels, with enabling as the primary button and declining as the tertiary
            // one.
            NextElementAction = new ElementActionViewModel(NextCommand,
                                                           CallToActionStyleType.Primary,
                                                           MyDriveStrings.EnableFitnessTrackingButtonText);

            SkipElementAction = new ElementActionViewModel(SkipCommand,
                                                           CallToActionStyleType.Tertiary,
                                                           MyDriveStrings.DontAllowButtonText);
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(MyDriveTags.FitnessTrackingPermissionPageTag);
        }

        protected override Task Next(string commandParameter)
        {
            // The tap is recorded before the base call, so it is logged whatever the base step
            // then does.
            AnalyticsTracker.ReportUserAction(MyDriveTags.FitnessTrackingPermissionEnableTapped);
            return base.Next(commandParameter);
        }

        protected override Task Skip(string commandParameter)
        {
            // Logged ahead of the base skip step, for the same reason as in Next.
            AnalyticsTracker.ReportUserAction(MyDriveTags.FitnessTrackingPermissionNoThanksTapped);
            return base.Skip(commandParameter);
        }

        protected override Task Close()
        {
            // Logged ahead of the base close step, while this screen is still the current one.
            AnalyticsTracker.ReportUserAction(MyDriveTags.FitnessTrackingPermissionCloseTapped);
            return base.Close();
        }
    }
}
