/*
 * Builds the location permission step: a header image, a bold title, a centred description with
 * highlighted phrases, and enable and don't-allow buttons tied to the base Next and Skip commands.
 * The description depends on a permission action name from the instructions behaviour. That name
 * is placed into the text and is also one of its bold phrases. Next, Skip and Close each record an
 * analytics action before delegating to the base class, and the page tag is reported on view
 * initialisation. SetUp must finish before the view binds to these properties.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Resource;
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
    public class LocationPermissionViewModel : BasePrerequisiteViewModel
    {
        /// <summary>
        /// Supplies the permission action name used in the description text.
        /// </summary>
        private readonly IMyDrivePermissionInstructionsBehavior _myDrivePermissionInstructionsBehavior;
        /// <summary>
        /// Relative path; SetUp joins it to ContentBaseUrl.
        /// </summary>
        private const string ImageUrl = "shared/mobile/solsavia/mydrive/Location-services-3x.png";
        private readonly ServerConfiguration _serverConfig;

        public LocationPermissionViewModel(IAnalyticsTracker analyticsTracker,
                                              IMyDrivePrerequisiteBehavior myDrivePrerequisiteBehavior,
                                              IMyDrivePrerequisiteCommandCreator myDrivePrerequisiteCommandCreator,
                                              ServerConfiguration serverConfig,
                                              IMyDrivePermissionInstructionsBehavior
	                                              myDrivePermissionInstructionsBehavior) :
            base(analyticsTracker, myDrivePrerequisiteBehavior, myDrivePrerequisiteCommandCreator)
        {
            _serverConfig = serverConfig;
            _myDrivePermissionInstructionsBehavior = myDrivePermissionInstructionsBehavior;
        }

        public ImageData HeaderImage { get; private set; }

        public ElementTextViewModel HeaderTitle { get; private set; }

        public ElementTextViewModel Description { get; private set; }

        public ElementActionViewModel NextElementAction { get; private set; }

        public ElementActionViewModel SkipElementAction { get; private set; }

        protected override MyDrivePrerequisite MyDrivePrerequisite => MyDrivePrerequisite.LocationPermission;

		/// <summary>
		/// Does all its work synchronously and returns a completed task, so every property is set
		/// once the call returns.
		/// </summary>
		public Task SetUp()
        {
	        HeaderImage = new ImageData(ImageSource.AbsoluteUrl, UriConcatenator.CreateUri(_serverConfig.ContentBaseUrl, ImageUrl).AbsoluteUri);

			// Fetched once and used twice, as the format argument and as a bold section, so the
			// bold phrase always matches the inserted text.
			string permissionActionName = _myDrivePermissionInstructionsBehavior.GetLocationPermissionActionName();
			// Fills the {0} placeholder of the format string with the action name; string.Format
			// throws FormatException if the format refers to a higher argument index.
			string descriptionWithBoldSections = string.Format(MyDriveStrings.LocationServicesDescriptionFormat, permissionActionName);
	        // Substrings the description marks as bold: the fixed first bold section, then the
	        // action name inserted above.
	        var boldText = new List<string> { MyDriveStrings.LocationServicesDescriptionBoldSection1, permissionActionName };

			// The title and the description both use the same external margins on all sides and
			// are centred.
			HeaderTitle = new ElementTextViewModel(MyDriveStrings.LocationServicesTitle,
	                                               ElementTextStyle.Bold1,
	                                               ElementMargins.MakeAll().External(),
	                                               Alignment.Center);
            
            Description = new ElementTextViewModel(descriptionWithBoldSections,
	                                                   ElementTextStyle.Body,
	                                                   ElementMargins.MakeAll().External(),
	                                                   boldText,
	                                                   Alignment.Center);

            NextElementAction = new ElementActionViewModel(NextCommand,
                                                           CallToActionStyleType.Primary,
                                                           MyDriveStrings.EnableLocationButtonText);

            SkipElementAction = new ElementActionViewModel(SkipCommand,
														   CallToActionStyleType.Tertiary,
                                                           MyDriveStrings.DontAllowButtonText);
	        
	        return Task.CompletedTask;
        }

	    public override void ViewIsInitializing()
	    {
		    base.ViewIsInitializing();
		    AnalyticsTracker.ReportAppState(MyDriveTags.LocationPermissionPageTag);
	    }
	    
	    protected override Task Next(string commandParameter)
	    {
		    // The tap is recorded before the base step runs.
		    AnalyticsTracker.ReportUserAction(MyDriveTags.LocationPermissionEnableTapped);
		    return base.Next(commandParameter);
	    }

	    protected override Task Skip(string commandParameter)
	    {
		    // Recorded before the base skip step.
		    AnalyticsTracker.ReportUserAction(MyDriveTags.LocationPermissionNoThanksTapped);
		    return base.Skip(commandParameter);
	    }
	    protected override Task Close()
	    {
		    // Recorded before the base close step.
		    AnalyticsTracker.ReportUserAction(MyDriveTags.LocationPermissionCloseTapped);
		    return base.Close();
	    }
    }
}
