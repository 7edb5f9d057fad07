/*
 * Boolean feature switches deserialised as a data contract and reached through
 * AppConfiguration.FeatureToggles. None of them is marked IsRequired, unlike most AppConfiguration
 * members, so any toggle missing from the input deserialises as false.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace SolsaVia.Core.Models
{
    [ExcludeFromCodeCoverage]
    [DataContract]
    public class FeatureToggleConfiguration
    {
        /// <summary>
        /// When this is false, AppLockedProductDisplayDataMapper shows the fixed locked message and
        /// keeps the call to action enabled instead of deferring to the base mapper.
        /// </summary>
        [DataMember]
        public bool DpaPhotoUnlockEnabled { get; set; }

        [DataMember]
        public bool AdministratorNativePensionEnabled { get; set; }

        [DataMember]
        public bool MyMoneyNativeDetailsEnabled { get; set; }

        [DataMember]
        public bool UnisureNativeSinglePaymentEnabled { get; set; }

        [DataMember]
        public bool MfaVerificationEnabled { get; set; }

        [DataMember]
        public bool MfaActivationPromptEnabled { get; set; }

        [DataMember]
        public bool MfaSettingsActivationEnabled { get; set; }

        [DataMember]
        public bool PensionSnapshotEnabled { get; set; }

        [DataMember]
        public bool MyMoneyNativeSinglePaymentEnabled { get; set; }

        [DataMember]
        public bool NativeBeneficiariesJourneyEnabled { get; set; }

        [DataMember]
        public bool PhotoVerificationMfaPromotionEnabled { get; set; }

        [DataMember]
        public bool PensionDocumentsEnabled { get; set; }

        [DataMember]
        public bool UnisureCardPaymentEnabled { get; set; }

        [DataMember]
        public bool NativeChangeRetirementAgeEnabled { get; set; }

        [DataMember]
        public bool MyDriveEnabled { get; set; }

        [DataMember]
        public bool DeleteAccountEnabled { get; set; }

        /// <summary>
        /// Motor, its details, its MTA date change and its native cover details each have a
        /// separate flag, so each can be switched on or off independently of the others.
        /// </summary>
        [DataMember]
        public bool BellalinOnlineMotorEnabled { get; set; }

        [DataMember]
        public bool BellalinOnlineMotorDetailsEnabled { get; set; }

        [DataMember]
        public bool BellalinOnlineMotorMtaDateChangeEnabled { get; set; }

        [DataMember]
        public bool BellalinOnlineMotorNativeCoverDetailsEnabled { get; set; }

        [DataMember]
        public bool EditAddressEnabled { get; set; }
    }
}
