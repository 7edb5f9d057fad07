/*
 * Lists the entries of the main developer menu. Each entry pairs a visible label with the name of
 * the operation to run, and the base class handles navigation.
 */
using System;
using System.Collections.Generic;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Developer;

namespace SolsaVia.Core.Developer
{
    public class SolsaViaDeveloperModeMenuOperation : SimpleDeveloperModeMenuOperation
    {
        public SolsaViaDeveloperModeMenuOperation(ISimpleNavigator simpleNavigator) 
            : base(simpleNavigator)
        {
        }

        /// <summary>
        /// Keys are the labels the user sees and values are operation names. For example, "Change
        /// Feature Toggles" maps to SolsaViaFeatureToggleConfigurationChangeOperation, which is the
        /// same name the module registers that operation under.
        /// </summary>
        protected override IDictionary<string, string> GetMenuOptions() =>
            new Dictionary<string, string>
            {
                {"Change Environment", "EnvironmentConfigurationChangeOperation" },
                {"Change Feature Toggles", "SolsaViaFeatureToggleConfigurationChangeOperation" },
                {"Set Standalone Responses", "StandaloneApiSelectionOperation" },
                {"Set Standalone Mix", "StandaloneMixSelectionOperation" },
                {"Push Simulation", "PushSimulationOperation" },
                {"MyDrive", "MyDriveOperation" },
                {"MyDrive Config", "MyDriveConfigurationOperation" },
            };
    }
}
