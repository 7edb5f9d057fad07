/*
 * Photo verification state; NotVerified is the default zero value.
 */
using System;

namespace Bellalin.Mobile.Models.Verification
{
    public enum PhotoVerificationStatus
    {
        NotVerified,
        UploadSucceeded,
    }
}
