/*
 * Prerequisite page that asks the user to turn off battery optimisation for MyDrive. It sets
 * BatteryOptimisation as the prerequisite for the base flow and, in SetUp, builds a header image
 * plus go-to-settings and don't-allow buttons. Next, Skip and Close each log their analytics tap
 * and then hand over to the base class. The base then requests the prerequisite, moves to the next
 * prerequisite screen, or pops the page.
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
    public class BatteryOptimizationViewModel : BasePrerequisiteViewModel
    {
        private const string ImageUrl =
            "shared/mobile/solsavia/mydrive/Turn-off-battery-optimisation-3x.png";

        private readonly ServerConfiguration _serverConfig;

        public BatteryOptimizationViewModel(IAnalyticsTracker analyticsTracker,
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
        /// The base class passes this to both the prerequisite behavior and the command creator, so
        /// it selects what is requested and which screen follows this one.
        /// </summary>
        protected override MyDrivePrerequisite MyDrivePrerequisite =>
            MyDrivePrerequisite.BatteryOptimisation;

        /// <summary>
        /// HeaderImage and both actions stay null until this is called. The image address is the
        /// relative path joined to the configured content base URL.
        /// </summary>
        public void SetUp()
        {
            HeaderImage = new ImageData(ImageSource.RemoteUrl,
                UriConcatenator.CreateUri(_serverConfig.ContentBaseUrl, ImageUrl).AbsoluteUri);
            NextElementAction = new ElementActionViewModel(NextCommand, CallToActionStyleType.Primary,
                MyDriveStrings.GoToSettingsButtonText,
                elementTextStyle: ElementTextStyle.Heading1);
            SkipElementAction = new ElementActionViewModel(SkipCommand, CallToActionStyleType.Tertiary,
                MyDriveStrings.DontAllowButtonText,
                elementTextStyle: ElementTextStyle.Heading1);
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(MyDriveTags.BatteryOptimizationPermissionPageTag);
        }

        /// <summary>
        /// The tap is logged first; the base call then starts the request and returns at once, and
        /// the next screen is reached only when the behavior calls OnRequestResult.
        /// </summary>
        protected override Task Next(string a)
        {
            AnalyticsTracker.ReportUserAction(MyDriveTags.BatteryOptimizationPermissionEnableTapped);
            return base.Next(a);
        }

        /// <summary>
        /// Skipping does not request the setting change; the base moves straight on to the next
        /// prerequisite through the background dispatcher.
        /// </summary>
        protected override Task Skip(string a)
        {
            AnalyticsTracker.ReportUserAction(MyDriveTags.BatteryOptimizationPermissionNoThanksTapped);
            return base.Skip(a);
        }

        /// <summary>
        /// Close pops this page without going on to any later prerequisite.
        /// </summary>
        protected override Task Close()
        {
            AnalyticsTracker.ReportUserAction(MyDriveTags.BatteryOptimizationPermissionCloseTapped);
            return base.Close();
        }
    }
}
