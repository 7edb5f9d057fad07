/*
 * Declares permission guidance data: instruction elements for always-on location permission, the
 * location permission action name, and request text for a missing prerequisite.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.MyDrive;
using Bellalin.Mobile.Presentation.Elements;

namespace SolsaVia.Core.Behaviors.MyDrive
{
    public interface IMyDrivePermissionInstructionsBehavior
    {
        IList<ElementViewModel> GetLocationAlwaysPermissionInstructionsElements();

        string GetLocationPermissionActionName();

        string GetMissingPrerequisiteRequestText(MyDrivePrerequisite prerequisite);
    }
}
