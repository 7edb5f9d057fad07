/*
 * A smaller developer menu with a single MyDrive entry, using the same label-to-operation format
 * as the main developer menu.
 */
using System.Collections.Generic;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Developer;

namespace SolsaVia.Core.Developer
{
    public class SolsaViaSettingsDeveloperModeMenuOperation : SimpleDeveloperModeMenuOperation
    {
        public SolsaViaSettingsDeveloperModeMenuOperation(ISimpleNavigator simpleNavigator) : base(simpleNavigator)
        {
        }
        /// <summary>
        /// The value must match a registered operation name for the entry to lead anywhere.
        /// </summary>
        protected override IDictionary<string, string> GetMenuOptions() =>
            new Dictionary<string, string>
            {
                {"MyDrive", "MyDriveOperation" }
            };
    }
}
