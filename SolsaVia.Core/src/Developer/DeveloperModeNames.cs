/*
 * Holds the developer mode menu captions and their operation names as exact string constants.
 */
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.Developer
{
    /// <summary>
    /// The attribute keeps this constants-only class out of code coverage figures.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class DeveloperModeNames
    {
        /// <summary>
        /// The menu captions are plain text with spaces, unlike the operation names below.
        /// </summary>
        public const string DeveloperModeMenuName = "Dev Mode";
        public const string EnvironmentMenuName = "Change Environment";
        public const string FeatureToggleMenuName = "Change Feature Toggles";
        public const string MyDriveMenuName = "MyDrive";
        public const string MyDriveConfigurationMenuName = "MyDrive Config";
        public const string StandaloneResponsesMenuName = "Set Standalone Responses";
        public const string StandaloneMixMenuName = "Set Standalone Mix";
        /// <summary>
        /// The caption reads Push Simulation, without the word Mix that the field name carries.
        /// </summary>
        public const string PushSimulationMixMenuName = "Push Simulation";

        /// <summary>
        /// Operation names begin differently, some with SolsaVia and some without, so copy the
        /// exact string when matching.
        /// </summary>
        public const string DeveloperModeMenuOperationName = "SolsaViaDeveloperModeMenuOperation";
        public const string SettingsDeveloperModeMenuOperationName = "SolsaViaSettingsDeveloperModeMenuOperation";
        public const string EnvironmentConfigurationChangeOperationName = "EnvironmentConfigurationChangeOperation";
        public const string FeatureToggleConfigurationChangeOperationName = "SolsaViaFeatureToggleConfigurationChangeOperation";
        public const string MyDriveOperationName = "MyDriveOperation";
        public const string MyDriveConfigurationOperationName = "MyDriveConfigurationOperation";
        public const string StandaloneApiSelectionOperationName = "StandaloneApiSelectionOperation";
        public const string StandaloneMixSelectionOperationName = "StandaloneMixSelectionOperation";
        /// <summary>
        /// Its value is PushSimulationOperation, without the word Selection that appears in the
        /// field name.
        /// </summary>
        public const string PushSimulationSelectionOperationName = "PushSimulationOperation";
    }
}
