/*
 * App settings read as a data contract: account sync retry bounds in milliseconds, a date format,
 * base and cyber-risk URLs, feature toggles, limits for launches with a pending update and MFA
 * activation prompts, a prompt delay in days, and an app-update flag. Every member except
 * AppUpdateEnabled is marked IsRequired, so deserialisation fails when one is missing.
 * AppUpdateEnabled defaults to false.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace SolsaVia.Core.Models
{
    [ExcludeFromCodeCoverage]
    [DataContract]
    public class AppConfiguration
    {
        [DataMember(IsRequired = true)]
        public int AccountSyncRetryMillisecondsMin { get; set; }

        [DataMember(IsRequired = true)]
        public int AccountSyncRetryMillisecondsMax { get; set; }

        [DataMember(IsRequired = true)]
        public string DateFormat { get; set; }

        [DataMember(IsRequired = true)]
        public string BellalinBaseUrl { get; set; }

        /// <summary>
        /// AppLockedProductDisplayDataMapper reads DpaPhotoUnlockEnabled through this property.
        /// </summary>
        [DataMember(IsRequired = true)]
        public FeatureToggleConfiguration FeatureToggles { get; set; }

        [DataMember(IsRequired = true)]
        public string CyberRiskUrl { get; set; }

        [DataMember(IsRequired = true)]
        public int LaunchesWithPendingUpdateLimit { get; set; }

        [DataMember(IsRequired = true)]
        public int MfaActivationPromptLimit { get; set; }

        [DataMember(IsRequired = true)]
        public int MfaActivationPromptDelayDateDaysDuration { get; set; }

        [DataMember]
        public bool AppUpdateEnabled { get; set; }
    }
}
