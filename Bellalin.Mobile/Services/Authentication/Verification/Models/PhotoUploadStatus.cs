using System;

namespace Bellalin.Mobile.Services.Authentication.Verification.Models
{
    public enum PhotoUploadStatus
    {
        Accepted,
        Cancelled,
        Failed,
        NoInternetConnection,
        PermissionDisabled,
        Rejected,
        Success,
    }
}
