/*
 * Prerequisite page that asks the user to allow activity recognition for MyDrive. It gives the
 * base class the ActivityRecognition prerequisite and adds a header image and two buttons, built
 * in SetUp and wired to the base Next and Skip commands. Next, Skip and Close each report their
 * own analytics tap and then defer to the base class. The base then requests the permission, moves
 * to the next prerequisite, or pops the page.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Behaviors.MyDrive.Prerequisites;
using Bellalin.Mobile.Models.MyDrive;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using SolsaVia.Core.Commands.MyDrive;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.MyDrive.Prerequisites
{
    public class ActivityRecognitionPermissionViewModel : BasePrerequisiteViewModel
    {
        private const string ImageUrl =
            "shared/mobile/solsavia/mydrive/Activity-recognition-3x.png";

        private readonly ServerConfiguration _serverConfig;

        public ActivityRecognitionPermissionViewModel(IAnalyticsTracker analyticsTracker,
            IMyDrivePrerequisiteBehavior myDrivePrerequisiteBehavior,
            IMyDrivePrerequisiteCommandCreator myDrivePrerequisiteCommandCreator, ServerConfiguration serverConfig)
            : base(analyticsTracker, myDrivePrerequisiteBehavior, myDrivePrerequisiteCommandCreator)
        {
            _serverConfig = serverConfig;
        }

        public ImageData HeaderImage { get; private set; }

        public ElementActionViewModel NextElementAction { get; private set; }

        public ElementActionViewModel SkipElementAction { get; private set; }

        /// <summary>
        /// The base class passes this value both when requesting the permission and when asking for
        /// the next prerequisite screen, so it decides what is requested and where navigation goes
        /// next.
        /// </summary>
        protected override MyDrivePrerequisite MyDrivePrerequisite =>
            MyDrivePrerequisite.ActivityRecognition;

        /// <summary>
        /// Must be called before the view binds to HeaderImage or the two actions, which stay null
        /// until then. It uses NextCommand and SkipCommand, which the base constructor has already
        /// created.
        /// </summary>
        public void SetUp()
        {
            HeaderImage = new ImageData(ImageSource.RemoteUrl,
                UriConcatenator.CreateUri(_serverConfig.ContentBaseUrl, ImageUrl).AbsoluteUri);
            NextElementAction = new ElementActionViewModel(NextCommand, CallToActionStyleType.Primary,
                MyDriveStrings.EnableActivityRecognitionButtonText,
                elementTextStyle: ElementTextStyle.Heading1);
            SkipElementAction = new ElementActionViewModel(SkipCommand, CallToActionStyleType.Tertiary,
                MyDriveStrings.SkipActivityRecognitionButtonText,
                elementTextStyle: ElementTextStyle.Heading1);
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(MyDriveTags.ActivityRecongnitionPermissionPageTag);
        }

        /// <summary>
        /// The analytics tap is reported before the base call, which starts the permission request
        /// and returns at once; navigation follows later through OnRequestResult.
        /// </summary>
        protected override Task Next(string a)
        {
            AnalyticsTracker.ReportUserAction(MyDriveTags.ActivityRecognitionPermissionEnableTapped);
            return base.Next(a);
        }

        /// <summary>
        /// Skip moves on to the next prerequisite without requesting the permission.
        /// </summary>
        protected override Task Skip(string a)
        {
            AnalyticsTracker.ReportUserAction(MyDriveTags.ActivityRecognitionPermissionNoThanksTapped);
            return base.Skip(a);
        }

        protected override Task Close()
        {
            AnalyticsTracker.ReportUserAction(MyDriveTags.ActivityRecognitionPermissionCloseTapped);
            return base.Close();
        }
    }
}
