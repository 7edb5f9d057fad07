/*
 * Presents the step that asks for always-on location access. SetUp takes instruction elements from
 * the permission instructions behaviour, wraps them in a coloured-edge container, and adds a
 * primary button bound to the base Next command. Only Next is overridden, adding an analytics
 * action before the base step. Skip and Close keep the base behaviour with no tagging from this
 * class. SetUp must run before the view binds.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Behaviors.MyDrive.Prerequisites;
using Bellalin.Mobile.Models.MyDrive;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using SolsaVia.Core.Behaviors.MyDrive;
using SolsaVia.Core.Commands.MyDrive;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.MyDrive.Prerequisites
{
    public class LocationAlwaysPermissionViewModel : BasePrerequisiteViewModel
    {
		/// <summary>
		/// Source of the instruction elements shown inside Container.
		/// </summary>
		private readonly IMyDrivePermissionInstructionsBehavior _myDrivePermissionInstructionsBehavior;

        public LocationAlwaysPermissionViewModel(IAnalyticsTracker analyticsTracker,
												 IMyDrivePrerequisiteBehavior myDrivePrerequisiteBehavior,
												 IMyDrivePrerequisiteCommandCreator myDrivePrerequisiteCommandCreator,
                                                 IMyDrivePermissionInstructionsBehavior myDrivePermissionInstructionsBehavior) :
            base(analyticsTracker, myDrivePrerequisiteBehavior, myDrivePrerequisiteCommandCreator)
        {
	        _myDrivePermissionInstructionsBehavior = myDrivePermissionInstructionsBehavior;
        }

        public ElementActionViewModel GoToSettingsElementAction { get; private set; }
        
        public ElementColoredEdgeContainerViewModel Container { get; private set; }
        
        protected override MyDrivePrerequisite MyDrivePrerequisite => MyDrivePrerequisite.LocationAlwaysPermission;

		public void SetUp()
		{
			IList<ElementViewModel> instructionElements = _myDrivePermissionInstructionsBehavior.GetLocationAlwaysPermissionInstructionsElements();
			
			// The settings button reuses NextCommand, so tapping it goes through the same path as
			// Next rather than a separate command.
			GoToSettingsElementAction = new ElementActionViewModel(NextCommand, CallToActionStyleType.Primary, MyDriveStrings.LocationSettingsTitleBoldSection);
			// The instruction list is passed straight through as the container's content.
			Container = new ElementColoredEdgeContainerViewModel("#FFFFFF", instructionElements, null);
		}

		public override void ViewIsInitializing()
		{
			base.ViewIsInitializing();
			AnalyticsTracker.ReportAppState(MyDriveTags.LocationAlwaysPermissionPageTag);
		}

		protected override Task Next(string commandParameter)
		{
			// Logged before delegating, so the tap is recorded whatever the base step does.
			AnalyticsTracker.ReportUserAction(MyDriveTags.LocationAlwaysPermissionEnableTapped);
			return base.Next(commandParameter);
		}
	}
}
