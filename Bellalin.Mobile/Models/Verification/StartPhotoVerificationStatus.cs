/*
 * States of starting photo verification; Loading is the default value.
 */
using System;

namespace Bellalin.Mobile.Models.Verification
{
    public enum StartPhotoVerificationStatus
    {
        Loading,
        ProceedingToUpload,
        UserCancelled,
    }
}
