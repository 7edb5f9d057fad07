/*
 * Carries the policy number, the promotion switch and the callbacks through which
 * DpaUnlockPhotoOptionsOperation reports. The operation invokes each callback with a null check,
 * so any of them may be left unset.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Models.Verification;
using Bellalin.Mobile.Services.Authentication.Verification.Models;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    public class DpaUnlockPhotoOptionsOperationModel
    {
        public string PolicyNumber { get; set; }

        public Func<PhotoUploadStatus, bool, Task> DpaUnlockCompleteAction { get; set; }

        public Func<StartPhotoVerificationStatus, Task> DpaUnlockUpdateAction { get; set; }

        public Action<PhotoVerificationDocumentType> PhotoVerificationDocumentTypeSelectedAction { get; set; }

        public bool PhotoVerificationMfaPromotionEnabled { get; set; }
    }
}
