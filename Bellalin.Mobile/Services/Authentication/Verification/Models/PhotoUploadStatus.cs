using System;

namespace Bellalin.Mobile.Services.Authentication.Verification.Models
{
    /// <summary>
    /// How a photo ID upload ended. The photo options screen names the server's verdict Success or
    /// Failed, the result screen Accepted or Rejected: those names are aliases.
    /// </summary>
    public enum PhotoUploadStatus
    {
        Success = 0,
        Failed = 1,
        Cancelled,
        NoInternetConnection,
        PermissionDisabled,

        Accepted = Success,
        Rejected = Failed
    }
}
